using UnityEngine;

public class DEAD : MonoBehaviour
{
}
