/*
 * Queues experience-gain animation requests, each with a start position and the total the
 * animation counts up to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Experience
{
    /// <summary>
    /// Holds pending experience-gain animations: where each starts and the total it leads to.
    /// </summary>
    public class AnimateExperienceGainedService
    {
        public class AnimateRequest
        {
            public Vector3 startPosition;
            public int targetValue;

            public AnimateRequest(Vector3 startPosition, int targetValue)
            {
                this.startPosition = startPosition;
                this.targetValue = targetValue;
            }
        }

        /// <summary>
        /// The list is public and nothing here ever removes entries, so whoever plays the
        /// animations must take them out.
        /// </summary>
        public List<AnimateRequest> requests = new List<AnimateRequest>();

        /// <summary>
        /// Returns the same object that now sits in the list, so the caller keeps a handle to the
        /// queued request.
        /// </summary>
        public AnimateRequest AddRequest(Vector3 startPosition, int targetValue)
        {
            var request = new AnimateRequest(startPosition, targetValue);
            requests.Add(request);
            return request;
        }
    }
}
