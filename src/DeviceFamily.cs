public enum DeviceFamily {
    Unknown,
    HdReady,
    FullHd,
    iPhone4,
    iPhone5,
    iPhone6
}
