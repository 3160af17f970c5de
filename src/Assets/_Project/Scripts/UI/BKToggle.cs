/*
 * A plain ATwoStateWidget subclass that adds no behaviour of its own.
 */
using UnityEngine;

class BKToggle : ATwoStateWidget
{
}
