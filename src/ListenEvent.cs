/*
 * Raises ListenOnMouseDown, with null event args, whenever this object's collider is clicked.
 */
using UnityEngine;
using System;

public class ListenEvent : MonoBehaviour {
	public event EventHandler ListenOnMouseDown;
	
	void OnMouseDown () {
		if (ListenOnMouseDown != null)
			ListenOnMouseDown (this, null);
	}
}
