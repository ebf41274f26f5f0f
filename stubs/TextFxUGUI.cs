// Stand-in for the TextFx asset's TextFxUGUI (a third-party Unity package that no registry serves):
// a text whose animation the game starts; the animation itself is not drawn.
namespace TextFx
{
    public class TextFxAnimationManager
    {
        public void PlayAnimation(int index) { }
    }

    public class TextFxUGUI : UnityEngine.UI.Text
    {
        public TextFxAnimationManager AnimationManager = new TextFxAnimationManager();
    }
}
