/*
 * Reader-wide constants: agent type bit values, the names of files and tables the reader uses, an
 * item size, Livelink subtype ids, and two static switches. The consts are compiled into every
 * caller, so a changed value needs callers rebuilt; the two static bools are plain fields, shared
 * by the whole process and changeable at run time.
 */
using System;
using System.Collections.Generic;

namespace DocAveLiveLinkReader
{
    class LivelinkReaderConstances
    {
        /// <summary>
        /// 0x80000000000 is 2^43 and 0x40000000000 is 2^42: one bit each, so both agent types can
        /// be ORed into one long without overlap, and neither fits in an int.
        /// </summary>
        public const long MOSSAgentType = 0x80000000000L;
        public const long LivelinkAgentType = 0x40000000000L;
        /// <summary>
        /// A string, "14", and not a number, so compare it as text.
        /// </summary>
        public const string JobReportRequest = "14";
        public const string moveFileName = "LLAgentMoveMessage.xml"; 
        public const string sourceTreeName = "LLAgentSrcTree.txt";
        public const string commonConfig = "srcConfigFile.cfg";
        public const string analyzeResult = "analyzeResult.txt";
        public const string livelinkTempData = "livelinkTempData";
        public const string livelinkErrorReport = "LivelinkErrorReport.txt";
        /// <summary>
        /// 1024 * 50 = 51200.
        /// </summary>
        public const int itemSize = 1024 * 50; 
        /// <summary>
        /// Plain names for the polling and best-bets DataTables; code that looks a table up by name
        /// must use the same text.
        /// </summary>
        public const string pollingDataTable = "Polling";
        public const string bestbetsDataTable = "BestBetsData";

        // Sub Type Define
        public const int AppearanceSubType = 480;                       // Appearance
        /// <summary>
        /// All subtype ids here are distinct, so every one can serve as a case label in a single
        /// switch without a clash.
        /// </summary>
        public const int AppearanceWorkspaceSubType = 483;              // Appearance Workspace
        public const int CategorySubType = 131;                         // Category
        public const int ChannelSubType = 207;                          // Channel
        public const int NewsSubType = 208;                             // News
        public const int CollectionSubType = 298;                       // Collection
        public const int CompoundDocumentSubType = 136;                 // Compound Document
        public const int CompoundReleaseSubType = 138;                  // Compound Release
        public const int CompoundRevisionSubType = 139;                 // Compound Revision
        public const int CustomViewSubType = 146;                       // Custom View
        public const int DiscussionSubType = 215;                       // Discussion
        public const int TopicSubType = 130;                            // -Topic
        public const int ReplySubType = 134;                            // -Reply
        public const int DocumentSubType = 144;                         // Document
        public const int XMLDTDSubType = 335;                           // XML DTD
        /// <summary>
        /// 0 is also the default of an unset int field, so a subtype that was never assigned
        /// compares equal to FolderSubType.
        /// </summary>
        public const int FolderSubType = 0;                             // Folder
        public const int LiveReportSubType = 299;                       // Live Report
        public const int PollSubType = 218;                             // Poll
        public const int ProjectSubType = 202;                          // Project
        public const int ProjectTemplateSubType = 543;                  // Project Template
        public const int URLSubType = 140;                              // URL
        public const int ProspectorSubType = 384;                       // Prospector
        public const int Prospector_Snapshot = 387;                       // Prospector_Snapshot
        /// <summary>
        /// ShortCut 1 and Generation 2 sit next to Folder 0 at the low end, well apart from the
        /// other ids.
        /// </summary>
        public const int ShortCutSubType = 1;                           // ShortCut
        public const int TaskListSubType = 204;                         // Task List
        public const int TaskGroupSubType = 205;                        // -Task Group
        public const int TaskSubType = 206;                             // -Task
        public const int TaskMilestoneSubType = 212;                    // -Milestone
        public const int WorkflowMapSubType = 128;                      // Workflow Map
        public const int WorkfolwStatusSubType = 190;                   // Workflow Status
        public const int WorkspaceSubType = 141;                        // Workspace
        public const int MyWorkspaceSubType = 142;                      // - MyWorkspace
        public const int DomainWorkspaceSubType = 180;                  // - Domain Workspace
        public const int GenerationSubType = 2;                         // Generation

        /// <summary>
        /// Static bools, false until set, and not const, so any code can switch them at run time
        /// for the whole process.
        /// </summary>
        public static bool livelinkVersionNickName = false;
        public static bool livelinkVersionBestBet = false;
    }
}
