public enum AxisOptions { Both, Horizontal, Vertical }

public enum JoystickType { Fixed, Floating, Dynamic }
