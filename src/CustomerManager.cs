using UnityEngine;

/// <summary>
/// The restaurant's customer; AfterYoutube keeps a field of this type.
/// </summary>
public class CustomerManager : MonoBehaviour
{
}
