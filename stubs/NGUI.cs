// Stand-in for NGUI's label widget UILabel: only the text that the game sets.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
