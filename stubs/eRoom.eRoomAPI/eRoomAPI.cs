// Stands in for the eRoom server's COM API interop (namespace eRoom.eRoomAPI): the eRoom browser and
// pre-scan programs keep these only in fields and call none of their members, so they are plain.
namespace eRoom.eRoomAPI
{
    public class ERUNetApplication
    {
    }

    public class ERUUserContext
    {
    }

    public interface IERUSite
    {
    }

    public interface IERUCommunity
    {
    }

    public interface IERUFacility
    {
    }

    public interface IERURoom
    {
    }
}
