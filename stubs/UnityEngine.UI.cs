// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' values, which the scripts read
// and write; drawing them is the engine's and is left out.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour { }
}
