/*
 * Turns off automatic selection navigation for the Button on this GameObject once, when it starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonNavigationOff:MonoBehaviour {

    
    Button ElementButton ;
    
    UnityEngine.UI.Navigation customNav=new UnityEngine.UI.Navigation();
    
    void Start()
    {


		ElementButton = GetComponent<UnityEngine.UI.Button>();

        customNav.mode =UnityEngine.UI.Navigation.Mode.None;
        // Requires a Button on this GameObject; Navigation is a struct, so it is assigned by
        // value.
        ElementButton.navigation= customNav;






    }
    
    

    
 }
