/*
 * Delegate type that reports a progress value for an id and takes a bool callback.
 */
using System;

using UnityEngine;
namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress,
		Action<bool> callback);
}
