// Stand-in for the GUI Animator plug-in: the game only names its namespace.
namespace GUIAnimatorNS
{
    public class GUIAnimator
    {
    }
}
