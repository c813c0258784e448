/*
 * Declares a persistent singleton component type that adds no fields or methods of its own.
 */
using UnityEngine;

public class AchievementManager : CustomUnitySingletonPersistent<AchievementManager>
{
}
