// Stand-in for Dark Tonic's Master Audio: the game only names its namespace.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
    }
}
