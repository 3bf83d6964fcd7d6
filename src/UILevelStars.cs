/*
 * Shows a tower's stars and animates a newly earned one. SetLevel hides the whole display until
 * the tower's artifact completion has been seen. After that it turns on the first
 * seenCompletedChallenges complete stars and the incomplete stars for the remaining slots.
 * AnimateCompleteStar bursts particles at one incomplete star and scales it up. It then swaps in
 * the complete star and scales that back down before invoking the callback.
 */
using UnityEngine;

public class UILevelStars : MonoBehaviour 
{
    // <------------ EDITOR VARIABLES ------------>
    public GameObject[] completeStars;
    public GameObject[] incompleteStars;
    public ParticleSystem starParticles;

    // <------------ PUBLIC FUNCTIONS ------------>
    public void SetLevel(TowerData data)
    {
        if (!data.seenArtifactCompleted)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        // For example, with three slots and a count of 2, slots 0 and 1 show complete stars and
        // slot 2 shows an incomplete one.
        int star_amt = data.seenCompletedChallenges;
        
        for (int i = 0; i < completeStars.Length; i++)
        {
            completeStars[i].SetActive(i < star_amt);
        }

        for (int i = 0; i < incompleteStars.Length; i++)
        {
            incompleteStars[i].SetActive(i >= star_amt);
        }
    }

    public void AnimateCompleteStar(int star, System.Action callback)
    {
        Vector3 star_scale = new Vector3(1.15f, 1.15f, 1.15f);
        //animate star scale
        ParticleSystem burst_particle = Instantiate(starParticles, incompleteStars[star].transform.position, Quaternion.identity) as ParticleSystem;
        burst_particle.Play();
        GoKitLite.instance.scaleTo(incompleteStars[star].transform, 0.15f, star_scale, 0f, GoKitLiteEasing.Quadratic.EaseOut, true).setCompletionHandler(delegate(Transform t) {
            incompleteStars[star].SetActive(false);
            completeStars[star].SetActive(true);
            // The complete star starts at 1.15 times its own base scale, matching the enlarged
            // incomplete star, and then tweens back down to that base.
            Vector3 star_base_scale = completeStars[star].transform.localScale;
            completeStars[star].transform.localScale = Vector3.Scale(star_base_scale, star_scale);

            GoKitLite.instance.scaleTo(completeStars[star].transform, 0.15f, star_base_scale, 0f, GoKitLiteEasing.Quadratic.EaseIn).setCompletionHandler(delegate(Transform b) {
                // The callback may be null, in which case the animation simply ends.
                if(callback != null)
                callback();
            });
        });
    }

}
