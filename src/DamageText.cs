using UnityEngine;

public class DamageText : MonoBehaviour
{
	
	TextMesh mesh;
	
	
	float fade;

	public string txt;
	public Color colr;
	public Color finalcolr;
	
	
	// Use this for initialization
	void Start () 
	{
		mesh = GetComponent<TextMesh>();
		mesh.color = colr;
		Destroy(gameObject,1.5f);
	}
	
	void FixedUpdate () 
	{
		// fade grows 0.015 per physics step, so the fade to finalcolr completes after about 67
		// steps.
		fade += 0.015f;
	mesh.color = Color.Lerp(colr, finalcolr, fade);
		
	mesh.text = txt;
		
	transform.Translate(Vector2.up * (fade/2));
	}
	
	
	/// <summary>
	/// Receives the amount sent by SendMessage("Text"); the value is shown as a whole number.
	/// </summary>
	public void Text (int damagedealt)
	{
	
		float dmg = Mathf.Round(damagedealt);
		
		txt = dmg.ToString();

	}
}
