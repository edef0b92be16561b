/*
 * Queues pending currency-gain animation requests, each pairing a world start position with a
 * target value, and hands each one out once by that value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Inventory.Currency {
    public class AnimateCurrencyGainedService {
        public class AnimateRequest {
            public Vector3 startPosition;
            public int targetValue;

            public AnimateRequest(Vector3 startPosition, int targetValue) {
                this.startPosition = startPosition;
                this.targetValue = targetValue;
            }
        }

        public List<AnimateRequest> requests = new List<AnimateRequest>();

        public AnimateCurrencyGainedService() {
        }

        public AnimateRequest AddRequest(Vector3 startPosition, int targetValue) {
            AnimateRequest req = new AnimateRequest(startPosition, targetValue);
            requests.Add(req);
            return req;
        }

        public AnimateRequest GetRequest(int targetVal) {
            // Find returns the earliest-added match, so duplicate target values are claimed oldest
            // first; with no match the result is null and the list stays unchanged.
            AnimateRequest request = requests.Find(req => req.targetValue == targetVal);
            if (request != null) requests.Remove(request);
            return request;
        }

        public void RemoveRequest(AnimateRequest request) {
            requests.Remove(request);
        }
    }
}
