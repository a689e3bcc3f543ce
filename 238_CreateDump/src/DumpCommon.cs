/*
 * Defines the dump-type values, zero and single bits, that Program passes to MiniDumpWriteDump.
 */
namespace CreateDump
{
    class DumpCommon
    {
        internal enum MINIDUMP_TYPE
        {
            MiniDumpNormal = 0x00000000,
            MiniDumpWithDataSegs = 0x00000001,
            MiniDumpWithFullMemory = 0x00000002,
            MiniDumpWithHandlData = 0x00000004,
        } ;
    }
}
