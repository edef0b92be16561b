/*
 * Picks a quality level from device hardware using the configured settings.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Combat;
using UnityEngine;

namespace Zalvevex.Quality {

	[CreateAssetMenu(menuName = "Quality/Config")]
	public class QualityConfig : ScriptableObject {

		public List<QualitySetting> androidLevels;

		public QualityLevel GetQualityLevel() {
			// Sorting is in place, reordering the asset's list by ascending level.
			androidLevels.Sort(delegate(QualitySetting x, QualitySetting y) {
				return x.level.CompareTo(y.level);
			});
			
			var result = QualityLevel.FASTEST;
			
			// A GPU name match returns that level at once; otherwise the highest level whose
			// memory and CPU minimums are met wins, or FASTEST if none.
			foreach (var item in androidLevels) {
				if (item.gpuModels != null && item.gpuModels.Contains(SystemInfo.graphicsDeviceName)) {
					result = item.level;
					break;
				}
				
				if (SystemInfo.systemMemorySize >= item.minMemory && SystemInfo.processorCount >= item.minCpuCount) {
					result = item.level;
				}
			}
			
			return result;
		}
		
	}

}
