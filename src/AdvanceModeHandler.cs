/*
 * Exposes one public GamePlayClickListener reference on a Singleton-derived component.
 */
using UnityEngine;


public class AdvanceModeHandler : Singleton<AdvanceModeHandler> {

	
	public GamePlayClickListener ref_gamePlayClickListener;
}
