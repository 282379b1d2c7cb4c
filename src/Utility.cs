using UnityEngine;

public class Utility : MonoBehaviour
{
    // Returns rotation towards the moousr
    public static float AngleTowardsMouse(Vector3 pos) 
    {
        Vector3 mouseUp = Input.mousePosition;

        //From docs: The z position is in world units from the camera
        mouseUp.z = 5.23f; // 5.23 is just a value it worked, use with caution 

        //Grabs the positionof the object from the parameter
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(pos);
        
        // Store differnce in vector 2
        Vector2 differenceInPosition;

        // Setting the difference value 
        differenceInPosition.x = mouseUp.x - screenPoint.x; 
        
        // SEtting the y
        differenceInPosition.y = mouseUp.y - screenPoint.y;

        // To get the angle between the object and the target in degress 
        float direction = Mathf.Atan2(differenceInPosition.y, differenceInPosition.x) * Mathf.Rad2Deg; 

        return direction;
    }
}
