/*
 * Keeps a reference to the Game component, set in the Inspector; neither Unity callback uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeText : MonoBehaviour
{
    [SerializeField]
    private Game manager;

    private void Awake()
    {

    }

    private void Update()
    {
        
    }


}
