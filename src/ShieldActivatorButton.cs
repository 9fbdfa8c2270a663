/*
 * These are button handlers that spend the limited special ability of each vehicle. The shared
 * count holds the uses spent so far. Each press adds one, the label shows the uses left, and the
 * last press hides the button and moves count past the limit, so later calls do nothing. Every
 * successful press also hides the tutorial. Cars get three uses and Tank gets ten.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldActivatorButton : MonoBehaviour
{
	public GameObject shield;
	public GameController gameController;
	public GameObject shieldButton;
	public Text shieldButtonText;
	public int count;
	private Vector3 playerPosition;
	public GameObject gun;
	public GameObject playerPartSaber;
	public GameObject player;
	public GameObject tankGun;
	public Transform tankGunPart;

	public void Car1weapon () {
		// The shield spawns only when no "Shield" object exists, so a press while one is up does
		// nothing and does not spend a use.
		if (GameObject.Find("Shield") == null
			& GameObject.Find ("Shield(Clone)") == null &&
			count < 3) {
			playerPosition = player.GetComponent<Rigidbody>().position;
			if (shield != null) {
				GameObject shieldNew = Instantiate (shield, playerPosition, shield.transform.rotation);
				shieldNew.transform.parent = playerPartSaber.transform;
			}

			// For example, on the first press count goes from 0 to 1 and the label reads "2x",
			// meaning two uses are left.
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "2x";
			}
			if (count == 2) {
				shieldButtonText.text = "1x";
			}
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
			if (count == 3) {
				shieldButton.SetActive (false);
				// Setting count to 4 marks the ability as spent, so the count < 3 guard rejects
				// every later press.
				count = 4;
			}
		}
	}

	public void Car2weapon () {
		// A use cannot be spent while WeaponController is still enabled on the player.
		if (player.GetComponent<WeaponController>().enabled == false && 
			count < 3) {
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "2x";
				player.GetComponent<WeaponController>().enabled = true;
				gun.GetComponent<MeshRenderer>().enabled = true;
			}
			if (count == 2) {
				shieldButtonText.text = "1x";
				player.GetComponent<WeaponController>().enabled = true;
				gun.GetComponent<MeshRenderer>().enabled = true;
			}
			if (count == 3) {
				player.GetComponent<WeaponController>().enabled = true;
				gun.GetComponent<MeshRenderer>().enabled = true;
				shieldButton.SetActive (false);
				count = 4;
			}
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
		}
	}

	public void Car3weapon () {
		// Shield10SpawnerScript switches itself off after ten seconds, so the next use becomes
		// possible only then.
		if (player.GetComponent<Shield10SpawnerScript>().enabled == false && 
			count < 3) {
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "2x";
				player.GetComponent<Shield10SpawnerScript>().enabled = true;
			}
			if (count == 2) {
				shieldButtonText.text = "1x";
				player.GetComponent<Shield10SpawnerScript>().enabled = true;
			}
			// This disables the button component itself. That stops only its Unity callbacks; the
			// UI can still call these methods.
			enabled = false;
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
			if (count == 3) {
				player.GetComponent<Shield10SpawnerScript>().enabled = true;
				shieldButton.SetActive (false);
				count = 4;
			}
		}
	}

	public void Car4weapon () {
		// Both the spawner flag and the absence of a big shield object must hold before a use is
		// spent.
		if (player.GetComponent<ShieldBigSpawnerScript>().enabled == false && 
			GameObject.Find("Shield_big") == null & 
			GameObject.Find ("Shield_big(Clone)") == null && 
			count < 3) {
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "2x";
				player.GetComponent<ShieldBigSpawnerScript>().enabled = true;
			}
			if (count == 2) {
				shieldButtonText.text = "1x";
				player.GetComponent<ShieldBigSpawnerScript>().enabled = true;
			}
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
			if (count == 3) {
				player.GetComponent<ShieldBigSpawnerScript>().enabled = true;
				shieldButton.SetActive (false);
				count = 4;
			}
		}
	}

	public void Car5weapon () {
		// This works the same way, gated on PlayerScaler being disabled.
		if (player.GetComponent<PlayerScaler>().enabled == false && 
			count < 3) {
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "2x";
				player.GetComponent<PlayerScaler>().enabled = true;
			}
			if (count == 2) {
				shieldButtonText.text = "1x";
				player.GetComponent<PlayerScaler>().enabled = true;
			}
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
			if (count == 3) {
				player.GetComponent<PlayerScaler>().enabled = true;
				shieldButton.SetActive (false);
				count = 4;
			}
		}
	}

	public void Tank () {
		// Each of the ten presses fires tankGun from tankGunPart's position and rotation. The
		// label shows 10 - count; for example, the fifth press makes count 5 and the label "5x".
		if (count < 10) {
			count = count + 1;
			if (count == 1) {
				shieldButtonText.text = "9x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 2) {
				shieldButtonText.text = "8x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 3) {
				shieldButtonText.text = "7x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 4) {
				shieldButtonText.text = "6x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 5) {
				shieldButtonText.text = "5x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 6) {
				shieldButtonText.text = "4x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 7) {
				shieldButtonText.text = "3x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 8) {
				shieldButtonText.text = "2x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (count == 9) {
				shieldButtonText.text = "1x";
				Instantiate(tankGun, 
					tankGunPart.position, 
					tankGunPart.rotation);
			}
			if (gameController.tutorial.activeSelf) {
				gameController.tutorial.SetActive(false);
			}
			if (count == 10) {
				// The tenth press fires the final shell, hides the button, and sets count to 11 so
				// the count < 10 guard fails from then on.
				Instantiate(tankGun, tankGunPart.position, tankGunPart.rotation);
				shieldButton.SetActive (false);
				count = 11;
			}
		}
	}
}
