// A plain stand-in for Unity's UI types (Text, InputField), written for this project.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour { }

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; } = 14;
	}

	public class InputField : Behaviour
	{
		public string text { get; set; } = "";
		public Graphic placeholder { get; set; }
	}
}
