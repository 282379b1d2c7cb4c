using UnityEngine;
using UnityEngine.UI;

public class GetBossStatsToPushToSlider : MonoBehaviour
{
    [SerializeField]
    private GameObject healthSlider;

    [SerializeField]
    private Slider slider;

    [SerializeField]
    private Boss stats;

    /// <summary>
    /// OnGUI can run several times per frame, and each call moves the boss bar a fraction of the
    /// way toward the boss's current health.
    /// </summary>
    private void OnGUI()
    {

            // Calculate the lerp ratio based on the current slider value and the target value.
            float lerpRatio = Time.deltaTime / 1; // Adjust this value to control the lerp speed.

            // Use the Lerp function to smoothly update the slider value.
            slider.value = Mathf.Lerp(slider.value, stats.currentHealth, lerpRatio);


    }


    private void Start()
    {
        // The Boss component must be on the same object. The bar's maximum is taken from its
        // maxHealth at the moment this Start runs.
        stats = GetComponent<Boss>();

        // FindGameObjectWithTag only finds active objects, so the bar object tagged BossHealthBar
        // must be active.
        healthSlider = GameObject.FindGameObjectWithTag("BossHealthBar");

        if (healthSlider != null)
        {
            slider = healthSlider.GetComponent<Slider>();
            if (slider != null)
            {
                slider.maxValue = stats.maxHealth;
            }
            else
            {
                Debug.LogError("Slider component not found on the healthSlider object.");
            }
        }
        else
        {
            Debug.LogError("HealthSlider object not found with the 'HealthBar' tag.");
        }
    }
}
