// Stands in for Lotus Domino's NotesSession (Interop.Domino.dll, namespace Domino): the Notes browser
// keeps it only in a field and calls none of its members.
namespace Domino
{
    public class NotesSession
    {
    }
}
