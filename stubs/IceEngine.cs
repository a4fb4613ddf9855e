// Stand-in for the IceEngine framework: the facade that carries notifications to the registered
// mediators, the behaviour set-up hook and the level loader.
using System.Collections.Generic;
using UnityEngine;

namespace IceEngine.Patterns {

	public interface IMediator {
		void HandleNotification (int name, object body);
	}

	public interface IFacade {
		void SendNotification (int name, object body = null);
		void RegisterMediator (IMediator mediator);
	}

	public class Facade : IFacade {
		public static readonly IFacade Instance = new Facade ();
		List<IMediator> mediators = new List<IMediator> ();

		public void SendNotification (int name, object body = null) {
			Debug.Log ("notification " + name + (body == null ? "" : " " + body));
			foreach (IMediator m in mediators.ToArray ()) {
				m.HandleNotification (name, body);
			}
		}

		// A mediator of a class already registered replaces the old one.
		public void RegisterMediator (IMediator mediator) {
			mediators.RemoveAll (m => m.GetType () == mediator.GetType ());
			mediators.Add (mediator);
		}
	}
}

namespace IceEngine.Core {

	public static class IceEngineCore {
		// The framework's own set-up of a behaviour; nothing of it is needed here.
		public static void InitBehaviour (MonoBehaviour behaviour) {
		}
	}
}

namespace IceEngine.Utils {

	public static class AsyncUtil {
		public static AsyncOperation async;

		public static void AsyncLoadLevel (string level) {
			async = Application.LoadLevelAsync (level);
		}
	}
}
