// Stand-in for the UFPS event system (vp_events): the callback delegates of vp_GlobalEvent.
namespace vp_events;

public delegate void vp_GlobalCallback();

public delegate void vp_GlobalCallback<T>(T arg1);

public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);
