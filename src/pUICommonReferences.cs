using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Commonly used UI elements, such as icons, shared between screens.
	/// </summary>
	public class pUICommonReferences : MonoBehaviour
	{
	}
}
