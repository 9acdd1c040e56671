/*
 * Declares an empty Preference class with no state or behavior.
 */
using UnityEngine;

public class Preference {
}
