using UnityEngine;

public class ReverseButton : MonoBehaviour
{
    public movement carMovement; // Zorg ervoor dat je dit instelt in de Inspector!

    // Deze functie wordt aangeroepen als de knop ingedrukt wordt
    public void OnClick()
    {
        // Forward speeds of 50 or less, or 150 or more, are left unchanged.
        if (carMovement.speed > 50f && carMovement.speed < 150f)
        {
            carMovement.speed = -carMovement.speed * 0.5f;
        }
        else if (carMovement.speed < -50f)
        {
            // Example: -100 becomes 60.
            carMovement.speed = -carMovement.speed * 0.6f;
        }
    }
}
