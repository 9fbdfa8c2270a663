/*
 * Runs the epic bonus pickup for the player or a bolt. It shows the bonus text through the
 * GameController, then switches on player abilities found by object name on every hit. The
 * abilities arrive in stages: while Shield10SpawnerScript is off, a pickup enables the weapon, the
 * gun mesh and both shield spawners, then stops. Only a pickup taken while that spawner is already
 * on goes on to enable scaling, respawning, the saber mesh and EnemyScaler.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddEpicPacketText : MonoBehaviour
{
    private GameController gameController;
    private BonusCollider bonusCollider;
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        // A missing component is only logged, so the field can still be null when a trigger fires.
        if (gameController == null)
        {
            Debug.Log("Cannot find GameController script.");
        }
        GameObject bonusesObject = GameObject.FindWithTag("Bonuses");
        if (bonusesObject != null)
        {
            bonusCollider = bonusesObject.GetComponent<BonusCollider>();
        }
        if (bonusCollider == null)
        {
            Debug.Log("Cannot find BonusCollider script.");
        }
		
    }
	
	
	/* Event OnTrigger for changing BonusText information, when the player collects it */
    void OnTriggerEnter(Collider other)
    {
      if (other.tag == ("Player"))
        {
			gameController.bonusText.text = "EPIC BONUS PACK!!!!";
        gameController.BonusesText();
			
			GameObject.Find("Player").GetComponent<WeaponController>().enabled = true;
			GameObject.Find("gun").GetComponent<MeshRenderer>().enabled = true;
			
			
			GameObject.Find("Player").GetComponent<ShieldBig10SpawnerScript>().enabled = true;
			
			// Example: on the first pack, with Shield10SpawnerScript off, it is enabled and the
			// method returns, so PlayerScaler, RespawnerScript, the saber and EnemyScaler stay as
			// they were. A second pack finds it on and reaches the lines below.
			if(GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled == false)
			{
			GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled = true;
            return;
			}
			GameObject.Find("Player").GetComponent<PlayerScaler>().enabled = true;
            GameObject.Find("Player").GetComponent<RespawnerScript>().enabled = true;
			
			GameObject.Find("saber").GetComponent<MeshRenderer>().enabled = true;
			// The check looks at the object found by tag, but the add and enable go through the
			// object named "Game Controller". The "== true" test uses Unity's object-to-bool
			// conversion, which is true when the component exists.
			if(gameController.GetComponent<EnemyScaler>() == null)
			{
				// AddComponent attaches a new, enabled EnemyScaler.
				GameObject.Find("Game Controller").AddComponent<EnemyScaler>();
			}
			else if(gameController.GetComponent<EnemyScaler>() == true)
			{
				GameObject.Find("Game Controller").GetComponent<EnemyScaler>().enabled = true;
			}
			
			
	            return;
        }
      // The bolt branch repeats the player branch step for step, including the early return on the
      // first shield stage.
      if (other.tag == ("Bolt"))
        {
			gameController.bonusText.text = "EPIC BONUS PACK!!!!";
        gameController.BonusesText();
			
			GameObject.Find("Player").GetComponent<WeaponController>().enabled = true;
			GameObject.Find("gun").GetComponent<MeshRenderer>().enabled = true;
			
			
			GameObject.Find("Player").GetComponent<ShieldBig10SpawnerScript>().enabled = true;
			
			if(GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled == false)
			{
			GameObject.Find("Player").GetComponent<Shield10SpawnerScript>().enabled = true;
            return;
			}
			GameObject.Find("Player").GetComponent<PlayerScaler>().enabled = true;
            GameObject.Find("Player").GetComponent<RespawnerScript>().enabled = true;
			
			GameObject.Find("saber").GetComponent<MeshRenderer>().enabled = true;
			if(gameController.GetComponent<EnemyScaler>() == null)
			{
				GameObject.Find("Game Controller").AddComponent<EnemyScaler>();
			}
			else if(gameController.GetComponent<EnemyScaler>() == true)
			{
				GameObject.Find("Game Controller").GetComponent<EnemyScaler>().enabled = true;
			}
	            return;
        }
   
    }
}
