/*
 * Declares what a database connection class keeps: an SQL script path, a message for when that
 * file is missing, license and system database wrappers, a logger shared by all instances and a
 * list for statements.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using AC.Protection.Contracts;
using AC.Protection.Contracts.Protection;
using AC.Protection.GlobalSetting.Constants;
using AC.Protection.GlobalSetting.Protection;
using AC.Protection.GlobalSetting.Utility;
using AC.Protection.Wrapper;
using Microsoft.Win32;

namespace Antivirus.BackUpDB
{
  internal class ConnectDB
  {
    private const string SQL_FILE_PATH = "\\\\DBscript\\\\ACDatabase.sql";
    private const string SQL_FILE_EXCEPTION = "Can't find Sql file";
    protected LicenseWrapper mLicenseWrapper;
    protected static readonly ACLogger mLog;
    private ArrayList mSqlList;
    protected ACSystemDBWrapper mDBWrapper;

    protected LicenseWrapper PageLicenseWrapper
    {
      // This is a get-only auto-property, so it can be set only in a constructor, and NoInlining
      // stops the JIT from inlining its getter.
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
  }
}
