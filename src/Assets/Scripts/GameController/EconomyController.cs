/*
 * Keeps the player's item counts and per-item gold prices in two dictionaries and changes them
 * through add, use and buy operations. Init keeps the caller's own dictionary instances, so later
 * changes are visible to whoever passed them in. A purchase checks gold through ItemCount, spends
 * it with UseItem, which records a used-item event, and then credits the item with AddItem.
 */
using System;
using System.Collections.Generic;
using HiStudioGames.Ads;
using BrivaRix.Analytics;

namespace BrivaRix.NorteFen
{
    using Common.Enum;

    internal sealed class EconomyController
    {
        internal Dictionary<ItemIDType, int> ItemDB = new Dictionary<ItemIDType, int>();
        internal Dictionary<ItemIDType, int> ItemCostDB = new Dictionary<ItemIDType, int>();

        public EconomyController()
        {

        }

        internal void Init(Dictionary<ItemIDType, int> itemDB, Dictionary<ItemIDType, int> itemCostDB)
        {
            ItemDB = itemDB;
            ItemCostDB = itemCostDB;
        }

        /// <summary>
        /// A type not yet present is added with count as its starting value; a null ItemDB makes
        /// the call do nothing.
        /// </summary>
        internal void AddItem(ItemIDType itemType, int count)
        {
            if (ItemDB != null)
            {
                if (ItemDB.ContainsKey(itemType))
                {
                    ItemDB[itemType] = ItemDB[itemType] + count;
                }
                else
                {
                    ItemDB.Add(itemType, count);
                }
            }
        }

        /// <summary>
        /// Deducts only when the stock covers count, otherwise changes nothing and returns false.
        /// On success the event carries the numeric item type, the amount used and the remaining
        /// count.
        /// </summary>
        internal bool UseItem(ItemIDType itemType, int count)
        {
            if (ItemDB != null && ItemDB.ContainsKey(itemType) && ItemDB[itemType] >= count)
            {
                ItemDB[itemType] = ItemDB[itemType] - count;
                GTAController.GTAUsedItemEvent(((int)itemType).ToString(), count, ItemCount(itemType));
                return true;
            }
            return false;
        }

        //For buy
        internal bool BuyItem(ItemIDType itemType, int count)
        {
            // Gold itself, or a type with no price entry, cannot be bought, and the call throws.
            if (itemType != ItemIDType.Gold)
            {
                if (ItemCostDB != null && ItemCostDB.ContainsKey(itemType))
                {
                    // Price times quantity: price 50 and count 3 cost 150 gold; with only 120 gold
                    // the call returns false and nothing changes.
                    int totalCost = ItemCostDB[itemType] * count;

                    if (ItemCount(ItemIDType.Gold) >= totalCost)
                    {
                        // The gold check above already ensures this deduction succeeds, so its
                        // result is not checked.
                        UseItem(ItemIDType.Gold, totalCost);
                        AddItem(itemType, count);
                        return true;
                    }
                    return false;
                }
                throw new Exception("item cost not found");
            }
            throw new Exception("item cost not found");
        }

        //For get count
        internal int ItemCount(ItemIDType itemType)
        {
            // Returns 0 only when ItemDB is null; a type missing from an existing ItemDB makes the
            // indexer throw KeyNotFoundException.
            if (ItemDB != null)
            {
                return ItemDB[itemType];
            }
            return 0;
        }
    }
}
