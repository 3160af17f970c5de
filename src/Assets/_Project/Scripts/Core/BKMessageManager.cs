/*
 * Event bus keyed by strings: handlers register under a key or under an event type's name.
 * Broadcast calls each handler for that key with one shared parameter object. Instance is set in
 * Awake, so the component must have awoken before any call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum BKEventType
{
	Next,
	Back,
	Continue,
	PlayAgain,
	BackToMenu,
	DismissCurrentPopup,
	CarouselNext,
	CarouselPrevious,
}

public class BKEventParameter
{
	internal BKEventType	type;
	internal object			sender;
	internal object			senderObject;
	internal object			parameter;
	internal string			strArg;
}

public class BKMessageData
{
	internal int	gladiatorId;
}

public class BKMessageManager : MonoBehaviour
{
	internal static BKMessageManager	Instance;
	
	private Dictionary<string, List<Action<BKEventParameter>>>	_handlers = new Dictionary<string, List<Action<BKEventParameter>>>();
	
	void Awake()
	{
		Instance = this;
	}
	
	internal void AddHandler(BKEventType a_type, Action<BKEventParameter> a_handler)
	{
		AddHandler(a_type.ToString(), a_handler);
	}
	
	internal void AddHandler(string a_key, Action<BKEventParameter> a_handler)
	{
		// Duplicates are kept, so a handler added twice runs twice; each RemoveHandler call takes
		// out one copy.
		if (!_handlers.ContainsKey(a_key))
			_handlers[a_key] = new List<Action<BKEventParameter>>();
		_handlers[a_key].Add(a_handler);
	}
	
	internal void RemoveHandler(BKEventType a_type, Action<BKEventParameter> a_handler)
	{
		RemoveHandler(a_type.ToString(), a_handler);
	}
	
	internal void RemoveHandler(string a_key, Action<BKEventParameter> a_handler)
	{
		if (_handlers.ContainsKey(a_key))
			_handlers[a_key].Remove(a_handler);
	}
	
	internal void Broadcast(BKEventType a_type)
	{
		BKEventParameter args = new BKEventParameter();
		args.type = a_type;
		Broadcast(string.Empty, args);
	}
	
	internal void Broadcast(string a_key, BKEventParameter a_args)
	{
		// An empty key falls back to the type's name, so a broadcast of type Next with no key
		// reaches the "Next" handlers.
		if (string.IsNullOrEmpty(a_key))
			a_key = a_args.type.ToString();
		Debug.Log("Event " + a_key + (string.IsNullOrEmpty(a_args.strArg) ? "" : " " + a_args.strArg));
		// Handlers run over a copy of the list, so a handler may remove itself or add others
		// during the broadcast, as OnGameModeChosen does. A key with no handlers is only logged.
		if (_handlers.ContainsKey(a_key))
			foreach (Action<BKEventParameter> handler in _handlers[a_key].ToArray())
				handler(a_args);
	}
}
