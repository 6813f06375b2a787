/*
 * Names three terrain feature kinds, stored as serializable enum values.
 */
using System;

[Serializable]
public enum FeatureType
{
  Mountains,
  Hills,
  Plateaus,
}
