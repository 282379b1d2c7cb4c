/*
 * In Start, shows the serialized score, time and coin values as text; pressing Space only logs a
 * message.
 */
using TMPro;
using UnityEngine;

public class Summary : MonoBehaviour
{
    [SerializeField]
    private int playerScore;
    [SerializeField]
    private TMP_Text scoreText;

    [SerializeField]
    private int playerTime;
    [SerializeField]
    private TMP_Text timeText;

    [SerializeField]
    private int playerCoins;
    [SerializeField]
    private TMP_Text coinsText;

    // Start is called before the first frame update
    void Start()
    {
        scoreText.text = playerScore.ToString();
        timeText.text = ConvertTime(playerTime);
        coinsText.text = playerCoins.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space)){
            Debug.Log("Change to loading screen");
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds without zero padding: 3725 gives h=1,
    /// m=62-60=2, s=5, so "1:2:5", while 125 gives "2:5".
    /// </summary>
    string ConvertTime(int timeToConvert){
        int h = 0,m,s;

        s = timeToConvert%60;
        m = timeToConvert/60;
        h = m/60;
        if(h > 0){
            m -= 60*h;
            return(h.ToString() + ":" + m.ToString() + ":" + s.ToString());
        }else{
            return(m.ToString() + ":" + s.ToString());
        }
    }
}
