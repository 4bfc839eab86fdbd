/*
 * Contract for components that receive GUIMessage values through a HandleMessage call.
 */
using UnityEngine;

public interface GUIComponentHandler
{
	void HandleMessage(GUIMessage m);
}
