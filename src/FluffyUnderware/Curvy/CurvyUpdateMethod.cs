/*
 * Selects which Unity frame callback drives updates: Update, LateUpdate or FixedUpdate.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod { Update, LateUpdate, FixedUpdate }
}
