/*
 * An empty component: it declares no fields or methods and adds no behaviour.
 */
using UnityEngine;

public class AdMobMediationController : MonoBehaviour {
}
