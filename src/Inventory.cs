/*
 * Serializable player flags: whether GDPR consent was answered and whether onboarding is done.
 */
using System;

[Serializable]
public class Inventory
{
	public bool answeredGDPR;

	public bool onboardingDone;
}
