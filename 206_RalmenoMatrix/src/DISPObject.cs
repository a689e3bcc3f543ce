using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.Matrix
{
}
