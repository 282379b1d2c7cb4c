using UnityEngine;

public class ExperienceManager : MonoBehaviour
{
    public static ExperienceManager Instance;

    public event ExperienceChangeHandler OnExperienceChange;

    private void Awake()
    {
        // Ensure there is only one instance of ExperienceManager
        if (Instance != null && Instance != this)
        {
            // Destroying the component leaves the GameObject in place and keeps the first instance
            // as Instance.
            Destroy(this);
        }
        else
        {
            Instance = this;
        }
    }


    public void AddExperience(float amount)
    {
        // Notify the Player script about the experience change
        OnExperienceChange?.Invoke(amount); // ?  - this is how you can trigger the handler without taking all the subscriptions null handlers
    }

    public delegate void ExperienceChangeHandler(float amount); //assigning event handlers to subs
}
