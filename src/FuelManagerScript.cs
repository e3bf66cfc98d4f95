/*
 * Drains a fuel bar's x scale each frame after the game starts, and shows the game-over dialog
 * once when the scale reaches zero.
 */
using UnityEngine;

public class FuelManagerScript : MonoBehaviour
{
    public GameObject FuelBar;
    private float timeFactor;
    /// <summary>
    /// Start resets this to false, so the bar does not drain until it is set true.
    /// </summary>
    public static bool isGameStarted;
    private bool isFuelEnded;

    // Start is called before the first frame update
    void Start()
    {
        timeFactor = 0.003f;
        isFuelEnded = false;
        isGameStarted = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isGameStarted && FuelBar.transform.localScale.x > 0 && !isFuelEnded)
        {
            // At 0.003 per second, a bar of scale 1 empties in about 333 seconds.
            FuelBar.transform.localScale = new Vector3((FuelBar.transform.localScale.x - Time.deltaTime * timeFactor), 1, 1);
        }
        else if (FuelBar.transform.localScale.x <= 0 && !isFuelEnded)
        {
            ShowGameOver();
        }

    }
    void ShowGameOver()
    {
        // Setting this first stops later frames from showing the dialog again.
        isFuelEnded = true;

        FindObjectOfType<GameplayScript>().ShowGameOverDialog();
    }
}
