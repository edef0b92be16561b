/*
 * Makes this notification available while the number of quest entities is below the configured
 * maximum of active quests.
 */
using Entitas;
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.Quests;
using UnityEngine;
using Zenject;

public class NextQuestNotification : GameOverNotificationBehaviour
{
	[Inject]
	private readonly Contexts _contexts;
	[Inject]
	private readonly IAdService _adService;
	[Inject]
	private readonly QuestsConfig _questsConfig;
	
	private IGroup<MetaEntity> _questGroup;
	
	/// <summary>
	/// Runs as a Zenject injection method, so base.Awake and the group setup happen once
	/// dependencies exist.
	/// </summary>
	[Inject]
	protected void Init()
	{
		base.Awake();
		
		_questGroup = _contexts.meta.GetGroup(MetaMatcher.Quest);
	}

	public override bool IsAvailable()
	{
		// With a maximum of 3 and 2 quests, this returns true.
		return _questGroup.count < _questsConfig.maxActiveQuests;
	}
}
