namespace Zenrotor.StateMachine
{
	/// <summary>
	/// State machine.
	/// </summary>
	public class StateMachine 
	{
		
		/// <summary>
		/// States of the state machine.
		/// </summary>
		public enum States : int
		{
			OnEnter = 0,
			OnLoop = 1,
			OnExit = 2
		}
		
		/// <summary>
		/// The current state.
		/// </summary>
		private States currentState;
		
		// Custom communication methods 
		public delegate void OnEnter ();
		public delegate void OnLoop ();
		public delegate void OnExit ();
		
		// Methods that will run when the machine is in a determined state
		private StateMachine.OnEnter onEnter;
		private StateMachine.OnLoop onLoop;
		private StateMachine.OnExit onExit;
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		public void Update ()
		{	
			switch (currentState) 
			{	
				case States.OnEnter:
					// Enter runs once and the next Update begins looping.
					onEnter();
					currentState = States.OnLoop;
					break;
				case States.OnLoop:
					onLoop();
					break;
				case States.OnExit:
					onExit();
					currentState = States.OnEnter;
					break;
			}
		}
		
		/// <summary>
		/// Sends the state change.
		/// </summary>
		public void SendStateChange ()
		{
			// Exit runs at once here, not on the next Update; the following Update calls enter
			// again.
			onExit();
			currentState = States.OnEnter;
		}
		
		
		/// <summary>
		/// Sets the on enter method.
		/// </summary>
		/// <param name='method'>
		/// Method.
		/// </param>
		public void SetOnEnterMethod (OnEnter method)
		{
			this.onEnter = method;
		}
		
		/// <summary>
		/// Sets the on loop method.
		/// </summary>
		/// <param name='method'>
		/// Method.
		/// </param>
		public void SetOnLoopMethod (OnLoop method)
		{
			this.onLoop = method;
		}
		
		/// <summary>
		/// Sets the on exit method.
		/// </summary>
		/// <param name='method'>
		/// Method.
		/// </param>
		public void SetOnExitMethod (OnExit method)
		{
			this.onExit = method;
		}
	}
}
