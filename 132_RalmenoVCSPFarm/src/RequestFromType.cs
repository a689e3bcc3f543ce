/*
 * Lists the two request kinds: analyze job and analyze error job.
 */
namespace Ralmeno.VCSPFarm
{
    enum RequestFromType
    {
        AnalyzeJobRequest,
        AnalyzeErrorJobRequest
    }
}
