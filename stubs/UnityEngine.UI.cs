// Stand-in for Unity's UI label (not rebuilt).
namespace UnityEngine.UI;

public class Text : Behaviour {
	public string text;
}
