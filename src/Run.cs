/*
 * An empty animator state behaviour that adds nothing to its states.
 */
using UnityEngine;

public class Run : StateMachineBehaviour {
}
