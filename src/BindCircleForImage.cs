/*
 * Shows a Scrollbar's value on an image as a bottom-origin radial fill whose color blends from
 * start to end.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Scrollbar))]

public class BindCircleForImage : MonoBehaviour {
	private Scrollbar scrollbar
	{
		get
		{
			return GetComponent<Scrollbar>();
		}
	}

	[SerializeField] private Image CircleImage;
	[SerializeField] private Color start;
	[SerializeField] private Color end;
	[SerializeField]Color current;

	void Start () {

		CircleImage.type = Image.Type.Filled;
		CircleImage.fillMethod = Image.FillMethod.Radial360;
		CircleImage.fillOrigin = (int)Image.Origin360.Bottom;
	}

	void Update () {
		// The 0.001 floor keeps a sliver visible when value is 0.
		CircleImage.fillAmount = Mathf.Max(scrollbar.value, 0.001f);
		CircleImage.color = Color.Lerp(start, end, scrollbar.value);
		 current = Color.Lerp(start,end,scrollbar.value);
	}
}
