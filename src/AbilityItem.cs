/* 能力物品, 玩家本局获得的能力记录 */
public class AbilityItem {
}
