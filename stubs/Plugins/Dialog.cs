// Stand-in for the native Android dialog plugin: Create prints "[dialog] title | message | yes | no"; Answer gives the open dialog's result.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO }

public class CEvent {
	public object dispatcher;
	public object data;
}

public class AndroidDialog : UnityEngine.Object {
	private static AndroidDialog open;
	private Dictionary<string, Action<CEvent>> listeners = new Dictionary<string, Action<CEvent>>();

	public static AndroidDialog Create(string title, string message, string yes, string no){
		Engine.Print("[dialog] " + title + " | " + message + " | " + yes + " | " + no);
		return open = new AndroidDialog();
	}

	public void addEventListener(string evt, Action<CEvent> handler){ listeners[evt] = listeners.GetValueOrDefault(evt) + handler; }
	public void removeEventListener(string evt, Action<CEvent> handler){ listeners[evt] = listeners.GetValueOrDefault(evt) - handler; }

	/// <summary>
	/// A press of the open dialog's yes or no button: closes it and dispatches "complete" with the
	/// result as a boxed int. Does nothing when no dialog is open.
	/// </summary>
	public static void Answer(bool yes){
		AndroidDialog dialog = open;
		open = null;
		if (dialog) dialog.listeners.GetValueOrDefault("complete")?.Invoke(new CEvent { dispatcher = dialog, data = (int)(yes ? AndroidDialogResult.YES : AndroidDialogResult.NO) });
	}
}
