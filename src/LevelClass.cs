/*
 * Runs one level as an ordered list of spots that the player car must reach in turn. initialize
 * goes back to the first spot and places the car at the start point. mUpdate measures the distance
 * and yaw difference to the current spot. A checkpoint counts as soon as the car is close enough.
 * A parking place needs a near-perfect pose held for a countdown. Either one advances through
 * goNextSpot or, on the last spot, calls GameHud.winGame.
 */
using UnityEngine;

public class LevelClass : MonoBehaviour
{
	/// <summary>
	/// Radius for reaching a checkpoint, also used as the distance scale in the parking score.
	/// </summary>
	private const float MAX_DISTANCE_CHECK = 6;

	/// <summary>
	/// Distance and yaw slack within which a parking place counts as perfect.
	/// </summary>
	private const float MAX_DISTANCE_TO_PARK = 1.4f;
	private const float MAX_ROTATION_TO_PARK = 5;
	private const float MAX_VELOCITY_TO_PARK = 4;
	private const float TIME_TO_PARK = 5;

	public GameObject mapObject;

	public float[] timeLevel;

	public GameObject startPoint;
	public ParkingSpot[] parkingSpotArray;
	/// <summary>
	/// Index of the spot to reach now; it only grows during a run and initialize resets it.
	/// </summary>
	internal int currentSpotIndex = 0;

	/// <summary>
	/// True while the car stays inside the parking window and winTimer counts down.
	/// </summary>
	internal bool isParking = false;

	public ParkingSpot currentSpot
	{
		get { return parkingSpotArray[currentSpotIndex]; }
	}

	public GameHud game
	{
		get { return GameHud.Instance; }
	}

	public void initialize()
	{
		currentSpotIndex = 0;
		for(int i=0;i<parkingSpotArray.Length;i++)
		{
			// Only the first spot gets focus; the others show their disabled look.
			parkingSpotArray[i].setFocus(i == 0);
		}

		Transform startTransform = startPoint.transform;
		game.playerCar.transform.position = startTransform.position;
		game.playerCar.transform.eulerAngles = startTransform.eulerAngles;
		// The follow camera jumps to the car at once instead of easing from where it was.
		CameraManager.Instance.autoCam.moveInstant();


	}
	
	void OnDisable()
	{
	}

	private float winTimer = 0;
	public void mUpdate ()
	{
		float distance = Vector3.Distance(game.playerCar.transform.position, currentSpot.transform.position);
		// Absolute yaw difference in degrees the short way round, so 350 against 10 gives 20.
		float rotation = Mathf.Abs(Mathf.DeltaAngle(game.playerCar.transform.eulerAngles.y, currentSpot.transform.eulerAngles.y));

		switch(currentSpot.type)
		{
		case ParkingSpot.ParkingSpotType.CheckPoint:

			if(distance < MAX_DISTANCE_CHECK)
			{
				if(currentSpotIndex == parkingSpotArray.Length - 1)
				{
					game.winGame();
				}
				else
				{
					goNextSpot();
					game.hitCheckPoint();
				}
			}

			break;
		case ParkingSpot.ParkingSpotType.ParkingPlace:

			// A score of 0 means perfectly parked and 1 means far off. Distance beyond 1.4 is
			// scaled by 6 and yaw beyond 5 degrees by 30; each is clamped, then they are summed
			// and clamped. Distance 1.7 with yaw 5 gives 0.05, while distance 2.0 with yaw 8 gives
			// 0.1 + 0.1 = 0.2.
			float percentage = Mathf.Clamp01(Mathf.Clamp01((distance - MAX_DISTANCE_TO_PARK) / MAX_DISTANCE_CHECK) + Mathf.Clamp01((rotation - MAX_ROTATION_TO_PARK) / 30));

			// The countdown restarts only on entering the window, so it is not reset every frame
			// while the car stays in.
			if(percentage < 0.1f && !isParking)
			{
				isParking = true;
				winTimer = TIME_TO_PARK;
			}
			
			// Leaving the window cancels the countdown; a score of exactly 0.1 changes neither
			// flag.
			if(percentage > 0.1f && isParking)
			{
				isParking = false;
			}

			// The HUD gets the remaining time plus one, so a fresh countdown reads 6 and falls
			// toward 1.
			game.closeToPark(percentage, isParking, winTimer + 1);

			if(isParking)
			{
				winTimer -= Time.deltaTime;
				if(winTimer <= 0)
				{
					isParking = false;
					// The HUD is set back to a far-off state before the level moves on.
					game.closeToPark(1, false, 1);

					if(currentSpotIndex == parkingSpotArray.Length - 1)
					{
						game.winGame();
					}
					else
					{
						goNextSpot();
						game.hitParkSpot();
					}
				}
			}

			break;
		}
	}

	public void goNextSpot()
	{
		// Kept in a local because currentSpotIndex moves on before the fade-out callback runs;
		// that callback deactivates the old spot.
		GameObject previousSpot = currentSpot.gameObject;
		previousSpot.playTween(false, a => {
			
			previousSpot.SetActive(false);
		});
		
		// There is no bounds check here; mUpdate calls this only when the current spot is not the
		// last.
		currentSpotIndex++;
		currentSpot.setFocus(true);
	}
}
