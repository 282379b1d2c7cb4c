using UnityEngine;

public class Utility : MonoBehaviour
{
    // Returns rotation towards the moousr
    public static float AngleTowardsMouse(Vector3 pos) 
    {
        Vector3 mousePosition = Input.mousePosition;

        //From docs: The z position is in world units from the camera
        mousePosition.z = 5.23f; // 5.23 is just a value it worked, use with caution 

        //Grabs the positionof the object from the parameter
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(pos);
        
        // Store differnce in vector 2
        Vector2 differenceInPosition;

        // Setting the difference value 
        differenceInPosition.x = mousePosition.x - screenPoint.x; 
        
        // SEtting the y
        differenceInPosition.y = mousePosition.y - screenPoint.y;

        // To get the angle between the object and the target in degress 
        float angle = Mathf.Atan2(differenceInPosition.y, differenceInPosition.x) * Mathf.Rad2Deg; 

        return angle;
    }
}
