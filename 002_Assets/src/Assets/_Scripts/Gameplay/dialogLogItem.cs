using UnityEngine;

public class dialogLogItem : MonoBehaviour
{
}
