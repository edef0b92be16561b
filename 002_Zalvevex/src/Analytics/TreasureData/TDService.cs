/*
 * Turns a finished run and a shop purchase into key/value records and writes each as a single log
 * line headed by its table name. The run record is read from the meta context's unique round
 * entity, and distance and coins are added only when that entity has them.
 */
using System.Collections.Generic;
using Zalvevex.Purchases;
using UnityEngine;
using Zenject;

namespace Zalvevex.Analytics.TreasureData
{
    /// <summary>
    /// D: the purchase went through; U: it did not.
    /// </summary>
    public enum PurchaseStatus
    {
        D,
        U
    }

    /// <summary>
    /// Builds the run-end and purchase records. No TreasureData backend is linked, so they go to
    /// the log.
    /// </summary>
    public class TDService
    {
        [Inject] private readonly Contexts _contexts;

        public void CreateRunEnd()
        {
            var round = _contexts.meta.roundEntity;
            var record = new Dictionary<string, object>();
            if (round != null)
            {
                record["round"] = round.round.number;
                // The int cast drops the fraction, so a distance of 12.7 is recorded as 12.
                if (round.hasDistance)
                    record["distance"] = (int)round.distance.value;
                if (round.hasCurrencyCollected)
                    record["coins"] = round.currencyCollected.value;
            }
            // Without a round entity the run_end line is still written, just with no fields after
            // the table name.
            AddEvent("run_end", record);
        }

        public void AddPurchase(string itemId, ShopItem.ContentType type, string itemName, string currencyName,
            int count, int price, PurchaseStatus status)
        {
            AddEvent("purchase", new Dictionary<string, object>
            {
                { "item_id", itemId },
                { "type", type },
                { "item_name", itemName },
                { "currency", currencyName },
                { "count", count },
                { "price", price },
                { "status", status }
            });
        }

        private static void AddEvent(string table, Dictionary<string, object> record)
        {
            var fields = new List<string>();
            // Each value is formatted by string concatenation, so enum values such as status
            // appear by name, for example status=D.
            foreach (var pair in record)
                fields.Add(pair.Key + "=" + pair.Value);
            Debug.Log("TreasureData: " + table + " " + string.Join(" ", fields));
        }
    }
}
