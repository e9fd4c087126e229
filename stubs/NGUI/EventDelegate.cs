// Stand-in for the NGUI plug-in's EventDelegate: plain, a call kept in a list (a button's onClick, a
// tween's onFinished): either a callback, or a public method of a component named as the editor wires it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate {
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call) {
		mCallback = call;
	}

	/// <summary>Calls the target's public method without parameters by that name.</summary>
	public EventDelegate(MonoBehaviour target, string methodName) {
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute() {
		if (mCallback != null) {
			mCallback();
		} else if (mTarget != null) {
			MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (method == null) throw new MissingMethodException(mTarget.GetType().Name, mMethodName);
			method.Invoke(mTarget, null);
		}
	}

	public override bool Equals(object obj) {
		EventDelegate other = obj as EventDelegate;
		if (other == null) return false;
		if (mCallback != null) return Equals(mCallback, other.mCallback);
		return other.mCallback == null && ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode() {
		return mCallback != null ? mCallback.GetHashCode() : (mMethodName ?? "").GetHashCode();
	}

	/// <summary>Adds the callback unless the list already holds it; returns the list's entry.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		return Add(list, new EventDelegate(callback));
	}

	public static EventDelegate Add(List<EventDelegate> list, EventDelegate ev) {
		int i = list.IndexOf(ev);
		if (i >= 0) return list[i];
		list.Add(ev);
		return ev;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev) {
		return list != null && list.Remove(ev);
	}

	/// <summary>Runs the list's entries as they are when called; one removed meanwhile by an earlier one is skipped.</summary>
	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate ev in list.ToArray()) {
			if (list.Contains(ev)) ev.Execute();
		}
	}
}
