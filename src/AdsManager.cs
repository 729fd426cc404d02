/*
 * Rewarded videos run through HeyzapManager. RewardedVideoShow records which reward point asked
 * and starts the video. On success, RewardedVideoGiveReward opens the RewardedVideo window from
 * Resources under content, then fetches the next video; the failure path only fetches.
 */
using UnityEngine;

/// <summary>
/// Rewarded videos through HeyzapManager; a watched video opens the reward dialog.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public enum VideoRewardPoint { Gift }

    public static AdsManager current;
    public Transform content;

    VideoRewardPoint rewardPoint;

    void Awake()
    {
        current = this;
    }

    public void RewardedVideoShow(VideoRewardPoint point)
    {
        rewardPoint = point;
        HeyzapManager.current.HZIncentivizedAdShow();
    }

    public bool EventRewardedVideoAvalible()
    {
        return HeyzapManager.current.HZIncentivizedAdAvalible();
    }

    public void RewardedVideoGiveReward()
    {
        GameObject win = Instantiate(Resources.Load("windows/RewardedVideo")) as GameObject;
        // content must be set before a reward arrives; SceneBuilder gives it the shared Windows
        // container.
        win.transform.SetParent(content, false);
        HeyzapManager.HZIncentivizedAdFetch();
    }

    public void RewardedVideoFiledReward()
    {
        HeyzapManager.HZIncentivizedAdFetch();
    }
}
