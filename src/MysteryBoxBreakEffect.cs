/*
 * Gives a random reward when a mystery box breaks. Rewards are drawn from a shuffle bag to which
 * nothing, coins, score and boost are each added with a count of 1. Nothing falls back to the
 * ordinary break effect of the base class, and so does a coins draw while coins are disabled. A
 * boost spawns only if the saved use count for a randomly picked boost type is above zero;
 * otherwise another reward is drawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MysteryBoxBreakEffect : PropBreakEffect
{

	private enum RewardType{
		none,
		score,
		coins,
		boost
	}

	private const int minCoinsAmount = 20;
	private const int maxCoinsAmount = 40;

	private const int minRewardScore = 4000;
	private const int maxRewardScore = 10000;

	private const string scoreRewardMessage = "Lucky";

	/// <summary>
	/// Static, so the draw sequence is shared by every box. initRewards creates it on the first
	/// death.
	/// </summary>
	private static ShuffleBag<RewardType> rewardBag;

	private static Dictionary<BoostType, string> boostPaths = new Dictionary<BoostType, string>(){
		{BoostType.EndBlast, "CollectableBoostStar"},
		{BoostType.ExtraMultiplier,"CollectableBoostMultiplier"},
		{BoostType.ExtraTime, "CollectableBoostHourGlass"}
	};

	[SerializeField]
	private string scoreRewardEffextAudio;

	[SerializeField]
	private string openBoxAudio;

	/// <summary>
	/// Static switch set by enableCoins and disableCoins. While it is false, a coins draw behaves
	/// like a plain break.
	/// </summary>
	private static bool coinsAllowed = false;

	private static string[] boostNameArray = new string[]{"CollectableBoostHourGlass", "CollectableBoostMultiplier", "CollectableBoostStar"};

	public override void die()
	{
		initRewards();
		reward(rewardBag.getNext());
	}

	private void reward(RewardType _reward)
	{
		switch (_reward)
		{
		case RewardType.coins:
			spawnCoins();
			break;
		case RewardType.score:
			giveScore();
			break;
		case RewardType.boost:
			spawnBoost();
			break;
		default:
			base.die();
			break;
		}
	}

	private void giveScore()
	{
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, openBoxAudio));
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, scoreRewardEffextAudio));
		// Random.Range with int bounds excludes the maximum, so the bonus is 4000 to 9999.
		GameScores.specialScoreBonus(UnityEngine.Random.Range(minRewardScore, maxRewardScore), scoreRewardMessage);
	}

	private void spawnCoins()
	{
		if (coinsAllowed)
		{
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, openBoxAudio));
			
			// The maximum is excluded here too, giving 20 to 39 coins.
			int _amount = UnityEngine.Random.Range(minCoinsAmount, maxCoinsAmount);
			// Coins start 7.5 units above the box, scattered within a sphere of radius 2, and are
			// blown outward from that centre.
			Vector3 _startPosition = transform.position + Vector3.up * 7.5f;
			for (int i = 0; i < _amount; i++)
			{
				Vector3 _position = _startPosition + UnityEngine.Random.insideUnitSphere * 2;
				
				// An empty coin pool returns null, so fewer coins may appear than were drawn.
				GameObject _coin = PropBreakPool.borrowCoin(_position, Quaternion.identity);
				if (_coin == null)
				{
					continue;
				}
				_coin.rigidbody.AddExplosionForce(100, _startPosition, UnityEngine.Random.Range(10f, 20f), 1f);
				_coin.rigidbody.AddRelativeTorque(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)) * UnityEngine.Random.Range(5f, 100f), ForceMode.Acceleration);
			}
		}
		else
		{
          base.die();
		}
	}

	private void spawnBoost()
	{
		List<BoostType> _boostTypes = new List<BoostType>(boostPaths.Keys);
		BoostType _selectedType = _boostTypes[UnityEngine.Random.Range(0, _boostTypes.Count)];
		string _key = DataKeys.getKeyForBoostUsesCount(_selectedType); 

		if (SaveManager.loadValueInt(_key) > 0)
		{
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, openBoxAudio));
			Vector3 _startPosition = transform.position + Vector3.up * 7.5f;
			Vector3 _position = _startPosition + UnityEngine.Random.insideUnitSphere;
			GameObject _boost = T3D.instantiateRaw(boostPaths[_selectedType], _position, Quaternion.identity);
			
			_boost.rigidbody.AddExplosionForce(40, _startPosition + UnityEngine.Random.onUnitSphere + UnityEngine.Vector3.right * UnityEngine.Random.Range(-10,10), UnityEngine.Random.Range(10f, 20f), 1f);
			_boost.rigidbody.AddRelativeTorque(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)) * UnityEngine.Random.Range(5f, 50f), ForceMode.Acceleration);

		}
		else
		{
		   // Redraws recursively. This ends once the bag yields a non-boost reward or a boost type
		   // the player has uses of.
		   reward(rewardBag.getNext());
		}
	}

	private static void initRewards()
	{
		if (rewardBag == null)
		{
			rewardBag = new ShuffleBag<RewardType>(minCoinsAmount);
			rewardBag.Add(RewardType.none, 1);
			rewardBag.Add(RewardType.coins, 1);
			rewardBag.Add(RewardType.score, 1);
			rewardBag.Add(RewardType.boost, 1);
		}
	}

	public static void enableCoins()
	{
		coinsAllowed = true;
	}

	public static void disableCoins()
	{
		coinsAllowed = false;
	}

}
