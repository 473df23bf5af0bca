/*
 * Sorts in-app items into consumable, non-consumable and subscription, numbered 0 to 2.
 */
using UnityEngine;

public enum AN_InAppType {
	
	Consumable,
	NonConsumable,
	Subscription
}
