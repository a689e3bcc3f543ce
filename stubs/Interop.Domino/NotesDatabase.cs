// Stands in for Lotus Domino's COM interop (Interop.Domino.dll, namespace Domino): only the type
// the code names; the migration tool calls none of its members.
namespace Domino
{
    public class NotesDatabase
    {
    }
}
