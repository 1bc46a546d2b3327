/// <summary>
/// The bulls' animator states, as their state behaviours report them.
/// </summary>
public enum AnimationStates { idle, attack, die }
