// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Slider keep their state;
// nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		float current, max = 1f;

		public float maxValue {
			get { return max; }
			set {
				max = value;
				this.value = current;
			}
		}

		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, 0f, max); }
		}
	}
}
