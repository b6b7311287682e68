/*
 * Plain data for one badge: title, id, the statistic and value it requires, description, sprite
 * name, level, and prices in logs and marshmallows.
 */
using UnityEngine;


public class Badge
{
    public string title { get; set; }
   
	public int badgeId { get; set; }
   
	public Statistic statistic { get; set; }
   
	public int requiredStat { get; set; }

    public string description { get; set; }

    public string spriteName { get; set; }

    public int badgeLevel { get; set; }

    public int priceLogs { get; set; }
    public int priceMarshmallows { get; set; }
}
