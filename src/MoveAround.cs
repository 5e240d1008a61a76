/*
 * Shows one of three cars at a time and steps between them with left and right arrows. The static
 * Counter, kept in 0 to 2, is the shared index. CounterLeft and CounterRight move it and set
 * visibility at once, and Update re-applies the same layout every frame. Because Counter is
 * static, it keeps its value across scene loads, so the last chosen car stays shown on return. The
 * left arrow is hidden at the first car and the right arrow at the last.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3D;

public class MoveAround : MonoBehaviour {

	public static int Counter=0;
	public GameObject  btnSelect;
	public GameObject  car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject leftArrow;
	public GameObject RightArrow;
	public static int activeObjectIdx;

	// Use this for initialization
	void Start () 
	{


		// Only the first-car layout is set here; for 1 or 2, the first Update frame sets the rest.
		if (Counter==0)
		{
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			leftArrow.SetActive (false);
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Values outside 0 to 2 match no branch and leave every object as it was.
		if (Counter == 0)
		{
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
			leftArrow.SetActive (false);
			
		}
		
		if (Counter == 1)
		{
			RightArrow.SetActive (true);
			leftArrow.SetActive (true);
			btnSelect.SetActive (true);
			car2.SetActive (true);
			car1.SetActive (false);
			car3.SetActive (false);
		}
		
		if (Counter == 2)
		{
			RightArrow.SetActive (false);
			leftArrow.SetActive (true);
			btnSelect.SetActive (true);
			car3.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (false);
			
		}

	}


    public void CounterLeft()
    {
        // Clamped at 0: pressing left on the first car keeps Counter at 0 and shows car1 again.
        if (Counter > 0)
        {
            Counter--;
        }

        if (Counter == 0)
        {
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			leftArrow.SetActive (false);
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
		}
		
		if (Counter == 1)
		{
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			leftArrow.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (true);
			car3.SetActive (false);
		}
		
		if (Counter == 2)
		{	
			btnSelect.SetActive (true);
			RightArrow.SetActive (false);
			leftArrow.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
			
		}


    }

    public void CounterRight()
    {


        if (Counter < 2)
        {
            Counter++;
        }

        if (Counter == 0)
        {
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			leftArrow.SetActive (false);
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
		}
		
		if (Counter == 1)
		{
			btnSelect.SetActive (true);
			RightArrow.SetActive (true);
			leftArrow.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (true);
			car3.SetActive (false);
		}
		
		if (Counter == 2)
		{	
			btnSelect.SetActive (true);
			RightArrow.SetActive (false);
			leftArrow.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
			
		}	

    }

	public void levelSelection()
	{
		Application.LoadLevel (2);
	}

	public void back()
	{
		Application.LoadLevel (1);
	}


}
