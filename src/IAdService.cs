/*
 * Defines an ad provider that reports its name and initializes, and for each placement checks
 * readiness, caches an ad and shows it.
 */
using UnityEngine;

public interface IAdService
{
	string getName();

	void init();

	bool hasAdReady(AdPlacement _placement);

	void cacheAd(AdPlacement _placement);

	void showAd(AdPlacement _placement);
}
