/*
 * Declares only fields and no methods: a static log shared by all instances, a deadline, a
 * message-queue client and a converter instance.
 */
using System;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersion("$Revision: 104207 $")]
    class PFMigratorProcessDocAveConverterMain
    {
        private readonly string MQID_CONVERTER;
        private static EvtaBex mLog;
        private DateTime mDeadLine;
        private AveMQClient mMQClient;
        private PFMigratorProcessDocAveConverter mConvertor;
    }
}
