// Replacement for the UFPS player classes that src/ uses, written from their callers here: the player's
// event handler, which binds a registered target's OnMessage_X, OnAttempt_X and OnValue_X members to its
// event X, the inventory that AddItem reaches, and the damage handler behind Health, Damage and Respawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class vp_Event
{
	public List<Delegate> handlers = new List<Delegate>();

	public abstract Type DelegateType { get; }
}

public class vp_Message : vp_Event
{
	public override Type DelegateType { get { return typeof(Action); } }

	public void Send()
	{
		foreach (Action handler in handlers.ToArray())
			handler();
	}
}

public class vp_Attempt<T1, T2> : vp_Event
{
	public override Type DelegateType { get { return typeof(Func<T1, T2, bool>); } }

	public bool Try(T1 arg1, T2 arg2)
	{
		bool done = false;
		foreach (Func<T1, T2, bool> handler in handlers.ToArray())
			done |= handler(arg1, arg2);
		return done;
	}
}

public class vp_Value<V> : vp_Event
{
	public override Type DelegateType { get { return typeof(Func<V>); } }

	public V Get()
	{
		return handlers.Count == 0 ? default(V) : ((Func<V>)handlers[0])();
	}
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Message LoadGuns = new vp_Message();
	public vp_Attempt<string, int> AddItem = new vp_Attempt<string, int>();
	public vp_Value<float> Health = new vp_Value<float>();

	public void Register(object target)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		Type type = target.GetType();
		foreach (FieldInfo field in GetType().GetFields())
		{
			vp_Event e = field.GetValue(this) as vp_Event;
			MethodInfo method = type.GetMethod("OnMessage_" + field.Name, flags) ?? type.GetMethod("OnAttempt_" + field.Name, flags);
			PropertyInfo value = type.GetProperty("OnValue_" + field.Name, flags);
			if (value != null)
				method = value.GetMethod;
			if (e != null && method != null)
				e.handlers.Add(Delegate.CreateDelegate(e.DelegateType, target, method));
		}
	}

	public void Unregister(object target)
	{
		foreach (FieldInfo field in GetType().GetFields())
		{
			vp_Event e = field.GetValue(this) as vp_Event;
			if (e != null)
				e.handlers.RemoveAll(handler => handler.Target == target);
		}
	}
}

/// <summary>A player component that registers with the player's event handler while enabled.</summary>
public class vp_Component : MonoBehaviour
{
	protected vp_FPPlayerEventHandler m_Player;

	protected virtual void Awake()
	{
		m_Player = GetComponent<vp_FPPlayerEventHandler>();
	}

	protected virtual void OnEnable()
	{
		if (m_Player != null)
			m_Player.Register(this);
	}

	protected virtual void OnDisable()
	{
		if (m_Player != null)
			m_Player.Unregister(this);
	}
}

public class vp_SimpleInventory : vp_Component
{
	List<string> m_Items = new List<string>();

	bool OnAttempt_AddItem(string name, int amount)
	{
		if (amount <= 0)
			return false;
		m_Items.Add(name);
		Console.WriteLine("Inventory: added " + name);
		return true;
	}
}

public class vp_PlayerDamageHandler : vp_Component
{
	public float MaxHealth = 1;
	float m_Health = 1;

	float OnValue_Health { get { return m_Health; } }

	public void Damage(float damage)
	{
		m_Health = Math.Max(0, m_Health - damage);
		Console.WriteLine("Health: " + m_Health);
	}

	public void Respawn()
	{
		m_Health = MaxHealth;
		Console.WriteLine("Respawn: health " + m_Health);
	}
}
