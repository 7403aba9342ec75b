// Online-reward slot state.
public enum EN_ACTIVITYSTATE { UnBegin, Begin, CanGet, GetOver }
