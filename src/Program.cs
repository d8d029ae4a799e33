namespace Forms { static class Program { static void Main() { } } }
