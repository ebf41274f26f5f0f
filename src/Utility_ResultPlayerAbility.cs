/*
 * Fills a shared static result holder with the active character's final stats, each being a base
 * value plus the current ability level. Character index 0 takes these sums as they are, and index
 * 1 doubles them. For any other index, nothing is written, so earlier values stay in place.
 * Callers must set the character index, base stats and ability levels first, because readers of
 * the holder see only what the last call wrote.
 */
using UnityEngine;

public class Utility_ResultPlayerAbility : MonoBehaviour {
    public static void CalculateResultAbility() {
        if(StaticStatus_Player.NowPlayer.nowCharacterIndex == 0){
            // This writes to the player state itself as well as to the result holder: the active
            // player's name is copied from the chosen character.
            StaticStatus_Player.NowPlayer.name = StaticStatus_Player.Character_1.name;
            // Example: baseHP 100 with HP ability 20 gives resultHP 120.
            StaticStatus_ResultPlayerAbility.resultHP = StaticStatus_Player.NowPlayer.baseHP + StaticStatus_Player.Ability_HP.nowAbility;
            StaticStatus_ResultPlayerAbility.resultAttack = StaticStatus_Player.NowPlayer.baseAttack + StaticStatus_Player.Ability_Attack.nowAbility;
            StaticStatus_ResultPlayerAbility.resultEnergy = StaticStatus_Player.NowPlayer.baseEnergy + StaticStatus_Player.Ability_Energy.nowAbility;

            StaticStatus_ResultPlayerAbility.AbilityHP_nowAbility = StaticStatus_Player.Ability_HP.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityHP_nextAbility = StaticStatus_Player.Ability_HP.nextAbility;
            StaticStatus_ResultPlayerAbility.AbilityAttack_nowAbility = StaticStatus_Player.Ability_Attack.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityAttack_nextAbility = StaticStatus_Player.Ability_Attack.nextAbility;
            StaticStatus_ResultPlayerAbility.AbilityEnergy_nowAbility = StaticStatus_Player.Ability_Energy.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityEnergy_nextAbility = StaticStatus_Player.Ability_Energy.nextAbility;

        }else if(StaticStatus_Player.NowPlayer.nowCharacterIndex == 1){
            StaticStatus_Player.NowPlayer.name = StaticStatus_Player.Character_2.name;
            // Example: baseHP 100 with HP ability 20 gives 2 * 120 = 240.
            StaticStatus_ResultPlayerAbility.resultHP = 2 * (StaticStatus_Player.NowPlayer.baseHP + StaticStatus_Player.Ability_HP.nowAbility);
            StaticStatus_ResultPlayerAbility.resultAttack = 2 * ( StaticStatus_Player.NowPlayer.baseAttack + StaticStatus_Player.Ability_Attack.nowAbility );
            StaticStatus_ResultPlayerAbility.resultEnergy = 2 * (StaticStatus_Player.NowPlayer.baseEnergy + StaticStatus_Player.Ability_Energy.nowAbility);

            // The now and next ability values are doubled too, so they stay on the same scale as
            // the doubled results.
            StaticStatus_ResultPlayerAbility.AbilityHP_nowAbility = 2 * StaticStatus_Player.Ability_HP.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityHP_nextAbility = 2 * StaticStatus_Player.Ability_HP.nextAbility;
            StaticStatus_ResultPlayerAbility.AbilityAttack_nowAbility = 2 * StaticStatus_Player.Ability_Attack.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityAttack_nextAbility = 2 * StaticStatus_Player.Ability_Attack.nextAbility;
            StaticStatus_ResultPlayerAbility.AbilityEnergy_nowAbility = 2 * StaticStatus_Player.Ability_Energy.nowAbility;
            StaticStatus_ResultPlayerAbility.AbilityEnergy_nextAbility = 2 * StaticStatus_Player.Ability_Energy.nextAbility;
        }        
    }
}
