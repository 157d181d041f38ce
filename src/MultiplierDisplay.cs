/*
 * Turns on emission and plays one particle system, chosen from five by an integer distance.
 */
using UnityEngine;

public class MultiplierDisplay : MonoBehaviour {
    public ParticleSystem x1Multiplier, x5Multiplier, x10Multiplier, x20Multiplier, x50Multiplier;

    /// <summary>
    /// Each int falls into exactly one branch: 5 or more plays x1, 4 plays x5, 3 plays x10, 2 plays
    /// x20, and 1 or less (zero and negatives too) plays x50.
    /// </summary>
    public void EmittMultipler(int Distance) {
        // Emitts multiplier particles depending on route length and distance traveled
        //Closer down range gives a larger multiplier
        if (Distance >= 5) {         
            x1Multiplier.enableEmission = true;
            x1Multiplier.Play();
        } else if (Distance == 4) {
            x5Multiplier.enableEmission = true;
            x5Multiplier.Play();

        } else if (Distance == 3) {
            x10Multiplier.enableEmission = true;
            x10Multiplier.Play();
        } else if (Distance == 2) {
            x20Multiplier.enableEmission = true;
            x20Multiplier.Play();
        } else if (Distance <= 1) {
            x50Multiplier.enableEmission = true;
            x50Multiplier.Play();
        }
    }
}
