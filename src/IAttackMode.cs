/*
 * Contract for attack components: start on a target, stop, attack.
 */
using UnityEngine;

public interface IAttackMode {
    void startAttacking(GameObject _target);
    void stopAttacking();
    void attack();
}
