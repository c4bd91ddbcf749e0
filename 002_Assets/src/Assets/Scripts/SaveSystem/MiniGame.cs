using UnityEngine;

public class MiniGame : MonoBehaviour
{
}
