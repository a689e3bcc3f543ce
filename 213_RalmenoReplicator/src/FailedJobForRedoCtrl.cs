/*
 * Holds parameterized SQL text for the FailedJobForRedo table. The insert writes all ten columns
 * including ID, and the update rewrites the other nine columns on the row whose ID equals @ID.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    public class FailedJobForRedoCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(FailedJobForRedoCtrl));
        /// <summary>
        /// Every @ placeholder needs a value on each run, because the statement overwrites all nine
        /// columns at once and cannot set just some of them.
        /// </summary>
        private static string updateSQLByIDStr = "\nUPDATE [FailedJobForRedo] SET \r\n[SmallJobIndexID]= @SmallJobIndexID,\r\n[PlanID] = @PlanID,\r\n[ObjType] = @ObjType,\r\n[ObjID] = @ObjID,\r\n[ObjUrl] = @ObjUrl,\r\n[ObjItemID] = @ObjItemID,\r\n[IsStreamData] = @IsStreamData,\r\n[RetryFlag] = @RetryFlag,\r\n[ModifiedTime] = @ModifiedTime\r\n WHERE ID = @ID";
        private static readonly string insertFailedJobItemStr = "\nINSERT INTO [FailedJobForRedo] (\r\n[ID],\r\n[SmallJobIndexID],\r\n[PlanID],\r\n[ObjType],\r\n[ObjID],\r\n[ObjUrl],\r\n[ObjItemID],\r\n[IsStreamData],\r\n[RetryFlag],\r\n[ModifiedTime]\r\n) VALUES (\r\n@ID,\r\n@SmallJobIndexID,\r\n@PlanID,\r\n@ObjType,\r\n@ObjID,\r\n@ObjUrl,\r\n@ObjItemID,\r\n@IsStreamData,\r\n@RetryFlag,\r\n@ModifiedTime\r\n)";
    }
}
