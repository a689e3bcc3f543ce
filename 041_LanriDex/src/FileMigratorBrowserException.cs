using System;using System.Collections.Generic;using System.Text;
using System.Runtime.InteropServices;using System.Diagnostics;
using System.Globalization;using System.Threading;
using Ralmeno.Common;namespace Ralmeno.AgentFileMigrator{[AveVersionAttribute("$Revision: 104264 $")]class FileMigratorBrowserException:Exception{private string mMessage;}}
