/*
 * Counts left mouse clicks in one-second windows built from frame time, and logs an achievement
 * message when a window's count reaches playerCPS.
 */
using UnityEngine;

public class AchievementSys : MonoBehaviour
{
    [SerializeField]
    private int playerCPS = 1;

    private int counter;
    private float timer;

    private void Start()
    {
        Debug.Log("Achievement Unlocked: Thank you!");
    }

    private void Update()
    {
        CPS();
    }

    private void CPS()
    {
        timer += Time.deltaTime;

        if (Input.GetMouseButtonDown(0))
        {
            counter++;
        }

        // With playerCPS 1, one click inside a window is enough. The check runs only after the
        // accumulated time reaches a full second.
        if (timer >= 1f)
        {
            timer = 0f;

            if (counter >= playerCPS)
            {
                Debug.Log("Achievement Unlocked The Mouse Molester");
            }

            counter = 0; // Reset the counter regardless of achievement status
        }
    }



}
