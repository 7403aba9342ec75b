// Mode ids; they index SaveManager.ModeGroup beside normal battle (GlobalData.GameMode.NormalBattle = 1).
public enum EN_MODETYPE { E_Golden1 = 2, E_Golden2, E_Golden3, E_Golden4 }
