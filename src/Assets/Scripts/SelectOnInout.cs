/*
 * Gives keyboard or gamepad focus to selectedObject the first time vertical input arrives.
 * Disabling the object clears the flag, so this happens again after it is re-enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectOnInout : MonoBehaviour
{
    public EventSystem eventSystem;
    public GameObject selectedObject;

    private bool buttonSelected;

    void Start()
    {

    }

    void Update() { 
        if (Input.GetAxisRaw("Vertical") != 0 && !buttonSelected)
        {
            eventSystem.SetSelectedGameObject(selectedObject);
            buttonSelected = true;
        }
    }

    void OnDisable()
    {
        buttonSelected = false;
    }
}
