/*
 * Swaps a renderer's material between a default and an inverse material, either once through
 * invert or as a timed series that toggle starts and Update drives.
 */
using UnityEngine;

public class AnimateField : MonoBehaviour {
    public Material defaultMaterial;
    public Material inverseMaterial;
    public int numToggles;
    public double toggleRate;
    public double toggleTimer;
    public bool isInverted;

    void Start () {
	    isInverted = false;
	}
	
	void Update () {
	    if (numToggles > 0)
	    {
	        toggleTimer -= Time.deltaTime;
	        if (toggleTimer <= 0) {
                --numToggles;
	            toggleTimer += toggleRate;
	            invert();
	        }
	    }
	}

    public virtual void toggle (double toggleTime, int numToggles)
    {
        this.numToggles = numToggles;
        // toggle(1.0, 4) gives intervals of 0.25 s and four inversions, and an even count ends on
        // the starting material.
        toggleRate = toggleTime / numToggles;
        toggleTimer = toggleRate;
    }

    public void invert ()
    {
        if (isInverted)
        {
            renderer.material = defaultMaterial;
        }
        else
        {
            renderer.material = inverseMaterial;
        }

        isInverted = !isInverted;
    }
}
