/*
 * Builds the column of event cards under content each time the object is enabled, clears it on
 * disable and routes card presses to game actions. CheckEvents either shows one forced card or
 * lets SetSecondaryEvents collect eligible cards, sort them by two priorities and keep at most
 * three. The forced card is a rented-character card, or a player-gift card once enough counted
 * games have passed and its timer is done. Each chosen entry indexes _EvetsStorage for its prefab
 * and priorities. Its spawn index is kept in posInDestroyArray so DestroyEvent can find the card
 * in InstantiatedEventList.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public static EventManager current;
    public Transform content;

    public EventsStorage[] _EvetsStorage;

    public List<EventsList> eventList;
    public List<EventsList> eventListPriority2;
    public List<GameObject> InstantiatedEventList;

    /// <summary>
    /// Cap on the number of cards SetSecondaryEvents keeps.
    /// </summary>
    private int onScreenEventCount = 3;

    private Vector3 onScreenPos;
    /// <summary>
    /// Vertical step between cards; starting from y = 250, three cards land at 250, 0 and -250.
    /// </summary>
    private float onScreenPosInc = -250;

    void Awake()
    {
        current = this;
    }

    public void OnEnable()
    {
        // Reset before each rebuild, because CheckEvents moves onScreenPos down as it places
        // cards.
        onScreenPos = new Vector3(0, 250, 0);
        CheckEvents();
    }

    void OnDisable()
    {
        // Runs on each disable so the next OnEnable doesn't stack new cards over old ones.
        foreach (Transform _transform in content)
        {
            Destroy(_transform.gameObject);
        }
        
    }

   


    /// <summary>
    /// state is the digit the card scripts parse from their GameObject name.
    /// </summary>
    public void ActivateEvent(int state, int parametrs)
    {
        switch (state)
        {
            case 0:
			    // Only the video card removes itself after use; the other actions leave the column
			    // unchanged.
			    AdsManager.current.RewardedVideoShow(AdsManager.VideoRewardPoint.Gift);
                DestroyEvent(0);
                break;
            case 1:
                GuiManager.current.LoadShop(1);
                break;
            case 2:
                GuiManager.current.LoadGift(0);
                break;
            case 3:
                GuiManager.current.LoadGift(1);
                break;
            case 4:
                GuiManager.current.RestartGame();
                break;
            case 5:
                // TakeMoney reports whether the charge went through; a failed charge opens shop
                // page 3 instead of skipping.
                if (Storage.TakeMoney(GlobalVariable.SkipLevelAndSavePayValue))
                {
                    GameManager.current.SkipLevel();
                }
                else
                {
                    GuiManager.current.LoadShop(3);
                }
                break;
            case 6:
                GameManager.current.LoadGift(0);
                break;
            case 7:
                GameManager.current.LoadGift(1);
                break;
            case 8:
                GuiManager.current.LoadShop(5);
                break;			
             default:
                break;
        }
    }

    private void CheckEvents()
    {
        eventList = new List<EventsList>();
        eventListPriority2 = new List<EventsList>();

        InstantiatedEventList = new List<GameObject>();
		// A single forced card can replace the normal selection; every path without one falls
		// through to SetSecondaryEvents.
		if(Characters.current.GetCharacterForRentAvalibleInList())
		{
			if(Characters.current.GetIfrentedCharacterEventExist())
			{
            var category = new EventsList();
            category.eventElement = 8;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
            // Both fields now point to the same one-item list, which the spawn loop below uses
            // directly.
            eventListPriority2 = eventList;
            // Moves the start down one step so the lone card sits at y = 0 (250 - 250) instead of
            // the top slot.
            onScreenPos.y += onScreenPosInc;				
			}
			else
			{				
				// The player-gift card needs the counter to reach FreePlayerGamoverCount and also
				// its own wait to have passed.
				if (GameManager.current.freePlayerStartEventCounter >= GlobalVariable.FreePlayerGamoverCount)
				{
					if (CheckTimer.current.Check(GameManager.current.lastPlayerGift, GlobalVariable.PlayerGiftWaitTimer))
					{
						var category = new EventsList();
						category.eventElement = 4;
						category.priority1 = _EvetsStorage[category.eventElement].priority1;
						category.priority2 = _EvetsStorage[category.eventElement].priority2;
						eventList.Add(category);
						eventListPriority2 = eventList;
						onScreenPos.y += onScreenPosInc;
					}
					else
					{
						SetSecondaryEvents();
					}
				}
				else
				{
					SetSecondaryEvents();
				}
			}			
		}
		else
		{
			SetSecondaryEvents();				
		}
        // Spawns each kept entry at onScreenPos, moving 250 down each time. SetParent with false
        // keeps the prefab's local layout values, and posInDestroyArray records the card's index
        // in InstantiatedEventList.
        for (int i = 0; i < eventListPriority2.Count; i++)
        {
            var _go = Instantiate(_EvetsStorage[eventListPriority2[i].eventElement].eventElement);
            _go.transform.SetParent(content, false);
            _go.transform.localPosition = onScreenPos;
            onScreenPos.y += onScreenPosInc;
            eventListPriority2[i].posInDestroyArray = i;
            InstantiatedEventList.Add(_go);
        }
    }

    /// <summary>
    /// Gathers every eligible card, so the list holds two to five entries. Card 0 is added when a
    /// rewarded video is ready, card 1 when the balance covers PrizeMachineCost and card 5 below
    /// the last level. Either 2 or 6, and either 3 or 7, are added depending on whether the free
    /// and daily gift waits are over.
    /// </summary>
    private void SetSecondaryEvents()
    {
        if (AdsManager.current.EventRewardedVideoAvalible())
        {
            var category = new EventsList();
            category.eventElement = 0;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }

        // True when the balance is at least the cost, e.g. cost 500 and balance 500 give 0.
        if (GlobalVariable.PrizeMachineCost - Storage.GetMoneyBalance() <= 0)
        {
            var category = new EventsList();
            category.eventElement = 1;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }

        if (CheckTimer.current.Check(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer()))
        {
            var category = new EventsList();
            category.eventElement = 2;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }
        else
        {
            var category = new EventsList();
            category.eventElement = 6;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }

        if (CheckTimer.current.Check(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer))
        {
            var category = new EventsList();
            category.eventElement = 3;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }
        else
        {
            var category = new EventsList();
            category.eventElement = 7;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }

        if (GameManager.current.currentStartLevel < GameManager.current.maxLevels)
        {
            var category = new EventsList();
            category.eventElement = 5;
            category.priority1 = _EvetsStorage[category.eventElement].priority1;
            category.priority2 = _EvetsStorage[category.eventElement].priority2;
            eventList.Add(category);
        }

        // OrderBy is stable, so entries with equal priority1 keep the order they were added in.
        eventList = eventList.OrderBy(w => w.priority1).ToList();

        // With more than three candidates, each priority1 group is re-sorted by priority2. Groups
        // are appended in order until at least three entries are taken, and the extra tail is cut
        // after the loop.
        if (eventList.Count > onScreenEventCount)
        {
            for (int i = 0; i < onScreenEventCount; i++)
            {
                List<EventsList> tmpList = new List<EventsList>();

                tmpList.Add(eventList[i]);
                for (int j = i + 1; j < eventList.Count; j++)
                {
                    // Sorting by priority1 made equal values adjacent, so this collects exactly
                    // the group that starts at i.
                    if (tmpList[0].priority1 == eventList[j].priority1)
                    {
                        tmpList.Add(eventList[j]);
                    }
                }

                tmpList = tmpList.OrderBy(w => w.priority2).ToList();

                for (int g = 0; g < tmpList.Count; g++)
                {
                    eventListPriority2.Add(tmpList[g]);
                    // Moves i to the last appended index, so after the loop's i++ it points at the
                    // first entry of the next group. Example: priority1 values 1,1,2,3,3 take
                    // group {0,1}, then i becomes 2, and group {2} brings the count to three and
                    // ends the loop.
                    i = eventListPriority2.Count - 1;
                }

                tmpList = null;
            }
            // Keeps the first three entries. A last group can overshoot, e.g. counts 1 then 4, and
            // its lowest-ranked entry is then dropped.
            eventListPriority2.RemoveRange(onScreenEventCount, eventListPriority2.Count - onScreenEventCount);
        }
        else
        {
            // With three or fewer candidates, the priority1 order is used as is, without the
            // priority2 pass.
            eventListPriority2 = eventList;
        }
    }

    void SortItems(string title)
    {
        Debug.Log(title);
        for (int i = 0; i < eventList.Count; i++)
        {

        }
    }

    private void DestroyEvent(int num)
    {
        // If no entry matches, nothing is destroyed; if several match, the last one's index is
        // used. The list entries themselves stay in place.
        int posInEvents = -1;
        for (int i = 0; i < eventListPriority2.Count; i++)
        {
            if (eventListPriority2[i].eventElement == num)
            {
                posInEvents = eventListPriority2[i].posInDestroyArray;
            }
        }
        if (posInEvents >= 0)
        {
            Destroy(InstantiatedEventList[posInEvents]);
        }
        // Runs whether or not a card was found.
        GuiManager.current.SetSelectedGOPlayElement();
    }
}
