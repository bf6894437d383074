namespace Alpha {
    public class TextLabel {
        public enum HorizontalAlignment {
            Left,
            Center,
            Right
        }

        public enum VerticalAlignment {
            Top,
            Center,
            Bottom
        }
    }
}
