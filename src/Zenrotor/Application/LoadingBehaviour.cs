/*
 * Contract for loading animations: Run receives the total animation time.
 */
using UnityEngine;

namespace Zenrotor.Application
{
	public interface LoadingBehaviour 
	{
		void Run(float totalAnimationTime);
	}
}
