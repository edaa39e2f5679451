/*
 * Controls a dropped coin. Awake caches GameMng and PPMng and loads Sounds/coin_fall, and Start
 * schedules destruction after 12.4 seconds. Hitting a Wall-tagged object plays that clip and kicks
 * the coin sideways; getMoney plays Sounds/coin, disables the BoxCollider, credits money through
 * PPMng and destroys the coin at once.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
	private GameObject goManager;
	private GameMng gcGame;
	private PPMng gcPP;
	private Vector3 dir;

	// Use this for initialization
	void Awake ()
	{
		goManager = GameObject.FindGameObjectWithTag("Manager");

		gcGame = goManager.GetComponent<GameMng>();
		gcPP   = goManager.GetComponent<PPMng>();

		gameObject.GetComponent<AudioSource>().clip = Resources.Load("Sounds/coin_fall") as AudioClip;
	}

	void Start()
	{
		Destroy( gameObject, 12.4f );

		Resources.UnloadUnusedAssets();
	}

	void OnCollisionEnter(Collision collision)
	{
		if( collision.gameObject.tag == "Wall" )
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);
			// Random.Range with ints excludes its maximum, so it returns 1 or 2 and each side is
			// picked about half the time. The impulse strength is then 0.3 to 0.5.
			if( Random.Range( 1, 3 ) % 2 == 0 )
			{
				dir = Vector3.right;
			}
			else
			{
				dir = Vector3.left;
			}

			gameObject.GetComponent<Rigidbody>().AddForce( ( dir.normalized * Random.Range( 0.3f, 0.5f ) ), ForceMode.Impulse );
		}
	}

	public void getMoney()
	{
		gameObject.GetComponent<AudioSource>().clip = Resources.Load("Sounds/coin") as AudioClip;
		gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);

		GetComponent<BoxCollider>().enabled = false;

		gcPP.setPPAddMoney();
		gcGame.getCoinSound();

		Destroy(gameObject);

		Resources.UnloadUnusedAssets();
	}

}
