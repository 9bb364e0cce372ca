using UnityEngine;
using UnityEngine.UI;

public class Premium : MonoBehaviour {


	public Button bottAcq;
	public UnityEngine.UI.Text cambiatesto;

	/// <summary>
	/// This is the same string as the PlayerPrefs key CountUp checks to skip the banner.
	/// </summary>
	private const string SKU = "premium"; // must be set to valid sku

}
