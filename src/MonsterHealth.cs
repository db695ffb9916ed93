/*
 * Subtracts damage from health and destroys the object at zero or below.
 */
using UnityEngine;

public class MonsterHealth : MonoBehaviour {

	public float health;

	public void DoDamage(float amount)
	{
		health -= amount;
		if (health <= 0)
		{
			Destroy(gameObject);
		}
	}
}
