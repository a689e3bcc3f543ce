/*
 * Holds state for a converter run: a shared static log, a fixed message-queue id, a deadline, a
 * queue client and a PFMigratorProcessDocAveConverter instance.
 */
using System;
using Ralmeno.Common;
using DocAveConverter20;


namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115144 $")]
    internal class PFMigratorProcessDocAveConverterMain
    {
        private static EvtaBex mLog = new EvtaBex("DocAveConveter");

        private readonly string MQID_CONVERTER = "PFMigratorProcessDocAveConverterMain";

        private DateTime mDeadLine;

        private AveMQClient mMQClient;
        private PFMigratorProcessDocAveConverter mConvertor;
    }
}
