/*
 * Drives a garage screen where the player cycles through six chassis, ten rims and six clothing
 * materials, buys them from a saved balance and picks one of each. Sol and Sag step the index of
 * whichever category the cannvas component on Cnv flags, show the matching child or material, fill
 * the price text and set the lock, buy and Select objects from PlayerPrefs ownership keys. SatinAL
 * and secim then read that same index and the price text, so a step or TxtDegis has to run before
 * them. Update spins the rim under child 5 for one second after a rim change and eases the
 * Animator Speed after a clothes change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MotorDegiss : MonoBehaviour {

	public Transform MotorAna;
	/// <summary>
	/// Chassis index into MotorAna's children; Sol and Sag wrap it within 0..5, so MotorAna needs
	/// at least six children.
	/// </summary>
	public int i;

	public GameObject Cnv;
	/// <summary>
	/// The active chassis, found by scanning MotorAna; its child 4 and child 5 each hold the rim
	/// set, and child 5 carries the Rigidbody that Update spins.
	/// </summary>
	Transform Motor;
	/// <summary>
	/// Rim index, wrapped within 0..9 and used under both child 4 and child 5.
	/// </summary>
	public int tek_i;

	/// <summary>
	/// Clothes index into matt and AdamFiyat; it wraps within 0..5, so both arrays need at least
	/// six entries.
	/// </summary>
	public int adam_i;

	/// <summary>
	/// True while the one-second spin runs; wait clears it.
	/// </summary>
	bool once = true;

	/// <summary>
	/// Set by a rim change to let Update run the spin logic; nothing here clears it.
	/// </summary>
	public bool don;



	public ParticleSystem parti;

	public GameObject lck;
	public GameObject buy;

	/// <summary>
	/// Guards StartCoroutine so only one wait runs at a time; wait sets it back to true.
	/// </summary>
	bool courutine = true;

	public Material[] matt;

	public int[] AdamFiyat;

	public Transform Adam;
	public Transform AdamAsil;

	public GameObject Para;
	public GameObject ParcaPara;

	bool AdamOyna;


	float emre;
	float timer;
	Vector3 eskipos;
	bool alindimi;


	public Text Adi;
	public Text CC;
	public Text Money;
	public	Text AnaPara;
	public GameObject Select;


	public Transform SagButton;
	public Transform SolButton;

	public Transform Done;
	public Transform Faild;

	public AudioClip onay;
	public AudioClip hata;
	public AudioClip Clickk;

	public Transform Secildi;
	// Use this for initialization

	void Start () {

		// GetInt returns 0 for a missing key, so this block seeds starting ownership and a 10000
		// balance only on the first run. SecilenChassis is not seeded and reads back as 0.
		if(PlayerPrefs.GetInt("ilk") ==0)
		{
		PlayerPrefs.SetInt("Clothes4", 1);
		PlayerPrefs.SetInt("Rims3", 1);	
		PlayerPrefs.SetInt("Chassis0", 1);
		PlayerPrefs.SetInt("AnaaPara",10000);
		PlayerPrefs.SetInt("ilk",1);
		PlayerPrefs.SetInt("SecilenRims", 3);
		PlayerPrefs.SetInt("SecilenClothes", 4);
		
		}



	i = PlayerPrefs.GetInt("SecilenChassis");
	tek_i =PlayerPrefs.GetInt("SecilenRims");
	adam_i = PlayerPrefs.GetInt("SecilenClothes");


	MotorAna.GetChild(i).gameObject.SetActive(true);


	// Every chassis gets the saved rim shown on both rim sets, so the rim stays the same when the
	// player later switches chassis. Motor ends up as the last active child, which here is the one
	// just activated.
	for (int a = 0; a < 6; a++)
	{
		if (MotorAna.GetChild(a).gameObject.GetActive())
		{
			Motor = MotorAna.GetChild(a);
		}
	MotorAna.GetChild(a).GetChild(4).GetChild(tek_i).gameObject.SetActive(true);
	MotorAna.GetChild(a).GetChild(5).GetChild(tek_i).gameObject.SetActive(true);
	}
	Motor.GetChild(4).GetChild(tek_i).gameObject.SetActive(true);
	Motor.GetChild(5).GetChild(tek_i).gameObject.SetActive(true);

	

	adam_i = PlayerPrefs.GetInt("SecilenClothes");
	Adam.GetComponent<Renderer>().material = matt[adam_i];
	

	}


	private void Update()
	{
		
		if(don)
		{
			
			// Once the spin is over, any leftover angular velocity is zeroed, and the body goes
			// kinematic when it has dropped below y -0.6, which stops it falling further.
			if(Mathf.Abs(Motor.GetChild(5).GetComponent<Rigidbody>().angularVelocity.z) >0 && once !=true)
			{
					
					Motor.GetChild(5).GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0) ;
				
				
				if(Motor.GetChild(5).transform.position.y < -0.6f)
				{
					Motor.GetChild(5).GetComponent<Rigidbody>().isKinematic = true;
				}
				else
				{
					Motor.GetChild(5).GetComponent<Rigidbody>().isKinematic = false;
				}
			}
			 
			

			if(once)
			{
				
				Motor.GetChild(5).GetComponent<Rigidbody>().isKinematic = false;

				if(courutine)
				{
				
					StartCoroutine(wait());
					courutine = false;
				}
				Motor.GetChild(5).GetComponent<Rigidbody>().maxAngularVelocity = 90;
				// Lerp moves z by 90 times the factor each frame. At 60 fps the factor is about
				// 0.42, so about 37.5 degrees per frame; at 25 fps or slower the factor reaches 1
				// and Lerp clamps, giving a full 90 degrees.
				Motor.GetChild(5).eulerAngles = Vector3.Lerp(Motor.GetChild(5).eulerAngles, new Vector3(Motor.GetChild(5).eulerAngles.x, Motor.GetChild(5).eulerAngles.y,Motor.GetChild(5).eulerAngles.z - 90), 25 * Time.deltaTime);

				if(!parti.isPlaying)
				{
					parti.Play();

				}
				
			}
			else
			{
				parti.Stop();

			}
		}

		// AdamOyna stays true once set; each clothes change resets timer, so Speed eases toward
		// 1.1 for seven seconds and then toward -0.1. With a Lerp factor of deltaTime, at 60 fps
		// each frame closes about 1.7% of the remaining gap.
		if(AdamOyna)
		{
			timer+=Time.deltaTime;
			if(timer < 7)
			{
				emre = Mathf.Lerp(emre, 1.1f, Time.deltaTime);
			}
			else
			{
				emre = Mathf.Lerp(emre, -0.1f, Time.deltaTime);
			}
				

				AdamAsil.GetComponent<Animator>().SetFloat("Speed", emre);
		}
	}
	 /// <summary>
	 /// Ends the spin one second after it starts and re-arms courutine so the next rim change can
	 /// start a new one.
	 /// </summary>
	 IEnumerator wait()
	{
		yield return new WaitForSeconds(1);
		once = false;
		courutine = true;
	}



	public void Sol()
	{
		
		transform.GetComponent<AudioSource>().clip = Clickk;
		transform.GetComponent<AudioSource>().Play();
	
		// The arrow buttons are disabled and tinted red until waittt restores them two seconds
		// later, which keeps presses from overlapping the spin and the chassis drop.
		SolButton.GetComponent<Image>().color = Color.red;
		SagButton.GetComponent<Image>().color = Color.red;
		SolButton.GetComponent<Button>().enabled = false;
					SagButton.GetComponent<Button>().enabled = false;
		
		StartCoroutine(waittt());

		// The category branches are separate ifs, so if the cannvas sets more than one flag, each
		// matching branch runs on the same press.
		if (Cnv.GetComponent<cannvas>().chassis)
		{
			MotorAna.GetChild(i).gameObject.SetActive(false);

			
			
			// Steps back with wrap-around, for example 0 becomes 5 and 3 becomes 2.
			if(i == 0)
			{
				i = 5;
			}
			else
			{
				i = i - 1;
			}
			 Adi.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Adi;
			CC.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().CC;
			Money.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Money;

			// The chassis is raised one unit before it is shown. This adds to its current
			// position, so each visit raises it again.
			MotorAna.GetChild(i).transform.position = new Vector3(MotorAna.GetChild(i).transform.position.x, MotorAna.GetChild(i).transform.position.y + 1,MotorAna.GetChild(i).transform.position.z);
			MotorAna.GetChild(i).gameObject.SetActive(true);
		
			
			

			// An ownership key that has never been set reads 0, which counts as locked: lock and
			// buy are shown and Select is hidden.
			if(PlayerPrefs.GetInt("Chassis"+i.ToString()) == 0)
			{
					lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			else
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
		
		}

		if(Cnv.GetComponent<cannvas>().rims)
		{
			
			StopCoroutine(wait());

			// Motor is re-found here because a chassis change since Start may have replaced it.
			for (int a = 0; a < 6; a++)
			{
				if (MotorAna.GetChild(a).gameObject.GetActive())
				{
					Motor = MotorAna.GetChild(a);
				}
			}	
			
			// This loop variable shadows the field i; it scans rim children 0..9 of child 4 for the
			// active rim.
			for (int i = 0; i < 10; i++)
			{
				if (Motor.GetChild(4).GetChild(i).gameObject.GetActive())
				{
					tek_i = i;
				}
			}
			
			// The old rim is hidden on both sets before the index moves, so only one rim stays
			// visible on each.
			Motor.GetChild(4).GetChild(tek_i).gameObject.SetActive(false);
			Motor.GetChild(5).GetChild(tek_i).gameObject.SetActive(false);
			
			CC.gameObject.SetActive(false);
			Adi.gameObject.SetActive(false);

			
			
			// Rims wrap within 0..9, so child 4 and child 5 each need ten rim children.
			if(tek_i == 0)
			{
				tek_i = 9;
			}
			else
			{
				tek_i = tek_i - 1;
			}
			// The rim price comes from the MotorOzellik on child 5's rim, and SatinAL later parses
			// this text.
			Money.GetComponent<Text>().text =Motor.GetChild(5).GetChild(tek_i).GetComponent<MotorOzellik>().Money;

			
			Motor.GetChild(4).GetChild(tek_i).gameObject.SetActive(true);
			Motor.GetChild(5).GetChild(tek_i).gameObject.SetActive(true);


			if(PlayerPrefs.GetInt("Rims"+tek_i.ToString()) == 0)
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			else
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
			// Setting both flags restarts the spin in Update, which starts wait if none is
			// running.
			don = true;
			once = true;
		}

		if(Cnv.GetComponent<cannvas>().clothes)
		{
			
			if(adam_i == 0)
			{
				adam_i = 5;
			}
			else
			{
				adam_i = adam_i - 1;
			}
			// Clothes use the material array and the AdamFiyat prices instead of child objects;
			// the index wraps 0 to 5 in this direction.
			Adam.GetComponent<Renderer>().material = matt[adam_i];
			Money.GetComponent<Text>().text =AdamFiyat[adam_i].ToString();
			AdamOyna = true;
			timer= 0;

			if(PlayerPrefs.GetInt("Clothes"+adam_i.ToString()) == 0)
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			else
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}

		}
		
	}




	/// <summary>
	/// Mirrors Sol, stepping each index forward: chassis 5 wraps to 0, rims 9 wrap to 0 and clothes
	/// 5 wrap to 0.
	/// </summary>
	public void Sag()
	{
		
		transform.GetComponent<AudioSource>().clip = Clickk;
		transform.GetComponent<AudioSource>().Play();
			SolButton.GetComponent<Image>().color = Color.red;
		SagButton.GetComponent<Image>().color = Color.red;
		SolButton.GetComponent<Button>().enabled = false;
					SagButton.GetComponent<Button>().enabled = false;
		StartCoroutine(waittt());

		if (Cnv.GetComponent<cannvas>().chassis)
		{
			MotorAna.GetChild(i).gameObject.SetActive(false);

			// Unlike Sol, the chassis here is raised and activated before its texts are filled;
			// both orders end in the same state.
			if(i == 5)
			{
				i = 0;
			}
			else
			{
				i = i + 1;
			}

			MotorAna.GetChild(i).transform.position = new Vector3(MotorAna.GetChild(i).transform.position.x, MotorAna.GetChild(i).transform.position.y + 1,MotorAna.GetChild(i).transform.position.z);
			MotorAna.GetChild(i).gameObject.SetActive(true);
			
			Adi.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Adi;
			CC.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().CC;
			Money.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Money;

			

			if(PlayerPrefs.GetInt("Chassis"+i.ToString()) == 0)
			{
				
					lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
					
			}
			else
			{
				
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
					
			}
		
		}

		if(Cnv.GetComponent<cannvas>().rims)
		{

			for (int a = 0; a < 6; a++)
			{
				if (MotorAna.GetChild(a).gameObject.GetActive())
				{
					Motor = MotorAna.GetChild(a);
				}
			}
			
			for (int i = 0; i < 10; i++)
			{
				if (Motor.GetChild(4).GetChild(i).gameObject.GetActive())
				{
					tek_i = i;
				}
			}
			
			Motor.GetChild(4).GetChild(tek_i).gameObject.SetActive(false);
			Motor.GetChild(5).GetChild(tek_i).gameObject.SetActive(false);
			
			CC.gameObject.SetActive(false);
			Adi.gameObject.SetActive(false);
			
			if(tek_i == 9)
			{
				tek_i = 0;
			}
			else
			{
				tek_i = tek_i + 1;
			}
			Money.GetComponent<Text>().text =Motor.GetChild(5).GetChild(tek_i).GetComponent<MotorOzellik>().Money;
			
			Motor.GetChild(4).GetChild(tek_i).gameObject.SetActive(true);
			Motor.GetChild(5).GetChild(tek_i).gameObject.SetActive(true);


			if(PlayerPrefs.GetInt("Rims"+tek_i.ToString()) == 0)
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			else
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
			don = true;
			once = true;
		}

		if(Cnv.GetComponent<cannvas>().clothes)
		{
			
			if(adam_i == 5)
			{
				adam_i = 0;
			}
			else
			{
				adam_i = adam_i + 1;
			}
			Adam.GetComponent<Renderer>().material = matt[adam_i];
			Money.GetComponent<Text>().text =AdamFiyat[adam_i].ToString();

			AdamOyna = true;
			timer= 0;

			if(PlayerPrefs.GetInt("Clothes"+adam_i.ToString()) == 0)
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			else
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}


		}

	}




	/// <summary>
	/// Buys the item the current index points at, priced by the number in the Money text. The
	/// balance must be strictly greater than the price: with 10000 saved, a 10000 item fails and
	/// plays the error sound. int.Parse throws a FormatException if that text is not an integer.
	/// </summary>
	public void SatinAL()
	{
		if(Cnv.GetComponent<cannvas>().chassis)
		{
			if(PlayerPrefs.GetInt("AnaaPara") > int.Parse(Money.GetComponent<Text>().text))
			{
			transform.GetComponent<AudioSource>().clip = onay;
			transform.GetComponent<AudioSource>().Play();
			Done.gameObject.SetActive(true);
			// On success the item is marked owned, the price is deducted, the balance display is
			// refreshed and the item becomes the saved choice.
			PlayerPrefs.SetInt("Chassis"+i.ToString() , 1 );
					lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);

					PlayerPrefs.SetInt("AnaaPara", PlayerPrefs.GetInt("AnaaPara") - int.Parse(Money.GetComponent<Text>().text));
					AnaPara.GetComponent<Text>().text = PlayerPrefs.GetInt("AnaaPara").ToString() ;
					PlayerPrefs.SetInt("SecilenChassis", i);
			}
			else
			{
				transform.GetComponent<AudioSource>().clip = hata;
			transform.GetComponent<AudioSource>().Play();
				Faild.gameObject.SetActive(true);
			}


		}

		if(Cnv.GetComponent<cannvas>().rims)
		{
			if(PlayerPrefs.GetInt("AnaaPara") > int.Parse(Money.GetComponent<Text>().text))
			{
			transform.GetComponent<AudioSource>().clip = onay;
			transform.GetComponent<AudioSource>().Play();
			Done.gameObject.SetActive(true);
			PlayerPrefs.SetInt("Rims"+tek_i.ToString() , 1 );
					lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);

					PlayerPrefs.SetInt("AnaaPara", PlayerPrefs.GetInt("AnaaPara") - int.Parse(Money.GetComponent<Text>().text));
					AnaPara.GetComponent<Text>().text = PlayerPrefs.GetInt("AnaaPara").ToString() ;
					PlayerPrefs.SetInt("SecilenRims", tek_i);

			}
			else
			{
				transform.GetComponent<AudioSource>().clip = hata;
			transform.GetComponent<AudioSource>().Play();
				Faild.gameObject.SetActive(true);
			}
		}

		if(Cnv.GetComponent<cannvas>().clothes)
		{
			if(PlayerPrefs.GetInt("AnaaPara") > int.Parse(Money.GetComponent<Text>().text))
			{
			transform.GetComponent<AudioSource>().clip = onay;
			transform.GetComponent<AudioSource>().Play();
			Done.gameObject.SetActive(true);
			PlayerPrefs.SetInt("Clothes"+adam_i.ToString() , 1 );
					lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);

					PlayerPrefs.SetInt("AnaaPara", PlayerPrefs.GetInt("AnaaPara") - int.Parse(Money.GetComponent<Text>().text));
					AnaPara.GetComponent<Text>().text = PlayerPrefs.GetInt("AnaaPara").ToString() ;
					PlayerPrefs.SetInt("SecilenClothes", adam_i);
			}
			else
			{
				transform.GetComponent<AudioSource>().clip = hata;
			transform.GetComponent<AudioSource>().Play();
				Faild.gameObject.SetActive(true);
			}
		}
		

	}




	/// <summary>
	/// Refreshes the lock, buy and Select objects and the price text for the current category,
	/// using the indices as Sol, Sag or Start left them.
	/// </summary>
	public void TxtDegis()
	{
		
		if(Cnv.GetComponent<cannvas>().chassis)
		{
			// Name and engine texts are refreshed only for an owned chassis. For a locked one, Adi
			// and CC keep their earlier text.
			if(PlayerPrefs.GetInt("Chassis"+i.ToString()) == 1)
			{
				Adi.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Adi;
			CC.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().CC;
			Money.GetComponent<Text>().text =MotorAna.GetChild(i).GetComponent<MotorOzellik>().Money;
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
			else
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}
			// i is reset to the last active chassis child, so the price shown afterwards matches
			// what is on screen.
			for (int a = 0; a < 6; a++)
			{
				if (MotorAna.GetChild(a).gameObject.GetActive())
				{
					i = a;
				}
			}
			Money.GetComponent<Text>().text = MotorAna.GetChild(i).GetComponent<MotorOzellik>().Money;
		}

		if(Cnv.GetComponent<cannvas>().rims)
		{
			if(PlayerPrefs.GetInt("Rims"+tek_i.ToString()) == 1)
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
			else
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}

			for (int a = 0; a < 6; a++)
			{
				if (MotorAna.GetChild(a).gameObject.GetActive())
				{
					Motor = MotorAna.GetChild(a);
				}
			}	

			// Motor is re-found first so the rim price is read from the chassis now shown.
			Money.GetComponent<Text>().text = Motor.GetChild(5).GetChild(tek_i).GetComponent<MotorOzellik>().Money;
		}

		if(Cnv.GetComponent<cannvas>().clothes)
		{
			if(PlayerPrefs.GetInt("Clothes"+adam_i.ToString()) == 1)
			{
				lck.gameObject.SetActive(false);
					buy.gameObject.SetActive(false);
					Select.gameObject.SetActive(true);
			}
			else
			{
				lck.gameObject.SetActive(true);
					buy.gameObject.SetActive(true);
					Select.gameObject.SetActive(false);
			}

			Money.GetComponent<Text>().text =AdamFiyat[adam_i].ToString();

		}



	}


	/// <summary>
	/// Saves the current index for each flagged category and shows the Secildi confirmation. No
	/// ownership check is made here; the other methods show Select only for owned items.
	/// </summary>
	public void secim()
	{
			
		if(Cnv.GetComponent<cannvas>().chassis)
		{
			PlayerPrefs.SetInt("SecilenChassis", i);
		}

		if(Cnv.GetComponent<cannvas>().rims)
		{
			PlayerPrefs.SetInt("SecilenRims", tek_i);
		}

		if(Cnv.GetComponent<cannvas>().clothes)
		{
			PlayerPrefs.SetInt("SecilenClothes", adam_i);
		}
		Secildi.gameObject.SetActive(true);
	}


	/// <summary>
	/// Ends the two-second lockout started by Sol and Sag, restoring white tints and re-enabling
	/// both buttons.
	/// </summary>
	IEnumerator waittt()
	{
		yield return new WaitForSeconds(2);
		SolButton.GetComponent<Image>().color = Color.white;
		SagButton.GetComponent<Image>().color = Color.white;
		SolButton.GetComponent<Button>().enabled = true;
		SagButton.GetComponent<Button>().enabled = true;
	}
}
