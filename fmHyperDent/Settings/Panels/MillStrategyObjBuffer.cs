/*
 * Caches the milling strategy read from each strategy profile, so repeated lookups return the
 * stored result instead of reading the profile again. Entries can be dropped for one profile
 * together with every cached profile whose base chain reaches it, or all at once; the next lookup
 * then reads the profile afresh.
 */
using System.Collections.Generic;
using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
  public sealed class MillStrategyObjBuffer
  {

    private Dictionary<MillStrategyProfile, MillStrategy> mProfileToStrategyMap = new Dictionary<MillStrategyProfile, MillStrategy>();

    public MillStrategyObjBuffer() { }

    public void ClearAll() => this.mProfileToStrategyMap.Clear();

    public void ClearProfileAndDependents(MillStrategyProfile profile)
    {
      if (null==profile) return ;

      // Keys are gathered first because removing entries while enumerating the dictionary would
      // throw.
      List<MillStrategyProfile> profilesToClear = new List<MillStrategyProfile>();
      profilesToClear.Add(profile);

      foreach (var kvp in this.mProfileToStrategyMap)
      {
        if (null == kvp.Key) continue ;
        // Every descendant of the given profile is removed; the base chain of each cached
        // profile is followed upward, so deeper descendants are cleared too.
        MillStrategyProfile baseProfile = kvp.Key.BaseProfile;
        while (null != baseProfile)
        {
          // Ancestors are matched by ID, not by reference.
          if (baseProfile.ID == profile.ID)
          {
            profilesToClear.Add(kvp.Key);
            break;
          }
          baseProfile = baseProfile.BaseProfile;
        }
      }

      foreach (var x in profilesToClear)
      {
        if (null == x) continue ;
        mProfileToStrategyMap.Remove(x);
      }
    }

    public MillStrategy GetMillingStrategyForAssign(MillStrategyProfile profile)
    {
      if (null == profile) return null;

      MillStrategy strategy;
      if (false == this.mProfileToStrategyMap.TryGetValue(profile, out strategy))
      {
        strategy = profile.MillingStrategyForAssign;
        // A null strategy is cached too, so that profile is not read again until it is cleared.
        this.mProfileToStrategyMap.Add(profile, strategy);
      }

      return strategy;
    }

  }
}
