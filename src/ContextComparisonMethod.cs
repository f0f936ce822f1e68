/// <summary>
/// How an AuthorizedContext value is compared with the page: the whole value, its start or its end.
/// </summary>
public enum ContextComparisonMethod {
	Equals,
	StartsWith,
	EndsWith
}
