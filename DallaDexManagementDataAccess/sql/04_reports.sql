-- Management database: the report procedures, over the session rows of Usage_Sessions.
-- A session counts for a period [start, end] when it runs at some time in it; it "started
-- before the period" when its start_time is earlier than the period's start. Durations are in
-- seconds, cut to the period (a running session counts up to now). Concurrency on a day is
-- the highest number of sessions (or users) running at the start of one of that day's sessions.
-- p_result_sets is a bit mask: bit n-1 asks for result set n, -1 for all; sets not asked for
-- are not returned. Every result set is selected from a typed temporary table, so that its
-- columns come back as INT, TINYINT UNSIGNED and DATETIME as the readers cast them.

DELIMITER //

-- Fills tmp_rpt_s with the sessions of the period that pass the filters (a null filter lets
-- everything pass), tmp_rpt_t with a copy of it (a temporary table can be read only once per
-- query) and tmp_rpt_days with the period's days.
CREATE PROCEDURE sp_SFTrpt_prepare(
	IN p_start_date DATETIME,
	IN p_end_date DATETIME,
	IN p_server_id INT,
	IN p_server_group_id INT,
	IN p_app_id INT,
	IN p_usernames TEXT)
BEGIN
	DECLARE v_day DATE DEFAULT DATE(p_start_date);
	DROP TEMPORARY TABLE IF EXISTS tmp_rpt_s, tmp_rpt_t, tmp_rpt_days, tmp_rpt_r1, tmp_rpt_r2, tmp_rpt_r3, tmp_rpt_r4, tmp_rpt_r5;
	CREATE TEMPORARY TABLE tmp_rpt_s (
		server_id INT NULL, server_group_id INT NULL, app_id INT NULL, package_id INT NULL,
		username VARCHAR(256) NOT NULL, start_time DATETIME NOT NULL, end_time DATETIME NULL,
		before_period BOOLEAN NOT NULL, duration INT NOT NULL);
	INSERT INTO tmp_rpt_s
		SELECT server_id, server_group_id, app_id, package_id, username, start_time, end_time,
			start_time < p_start_date,
			GREATEST(0, TIMESTAMPDIFF(SECOND, GREATEST(start_time, p_start_date), LEAST(COALESCE(end_time, NOW()), p_end_date)))
		FROM Usage_Sessions
		WHERE start_time <= p_end_date AND (end_time IS NULL OR end_time >= p_start_date)
			AND (p_server_id IS NULL OR server_id = p_server_id)
			AND (p_server_group_id IS NULL OR server_group_id = p_server_group_id)
			AND (p_app_id IS NULL OR app_id = p_app_id)
			AND (p_usernames IS NULL OR FIND_IN_SET(username, p_usernames));
	CREATE TEMPORARY TABLE tmp_rpt_t AS SELECT * FROM tmp_rpt_s;
	CREATE TEMPORARY TABLE tmp_rpt_days (day DATE NOT NULL);
	WHILE v_day <= DATE(p_end_date) DO
		INSERT INTO tmp_rpt_days VALUES (v_day);
		SET v_day = v_day + INTERVAL 1 DAY;
	END WHILE;
END //

-- Set 1: app_id, date, sessions started that day, concurrent sessions.
-- Set 2: app_id, username, sessions started before / within the period, sessions, total and
-- average duration.
CREATE PROCEDURE sp_SFTrpt_applicationusage(
	IN p_start_date DATETIME,
	IN p_end_date DATETIME,
	IN p_app_id INT,
	IN p_result_sets SMALLINT)
BEGIN
	SET p_result_sets = COALESCE(p_result_sets, -1);
	CALL sp_SFTrpt_prepare(p_start_date, p_end_date, NULL, NULL, p_app_id, NULL);
	IF p_result_sets & 1 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r1 (app_id INT NOT NULL, date DATETIME NOT NULL, total_daily_sessions INT NOT NULL, concurrent_sessions INT NOT NULL);
		INSERT INTO tmp_rpt_r1
			SELECT s.app_id, DATE(s.start_time), COUNT(*),
				MAX((SELECT COUNT(*) FROM tmp_rpt_t t WHERE t.app_id = s.app_id AND t.start_time <= s.start_time AND (t.end_time IS NULL OR t.end_time > s.start_time)))
			FROM tmp_rpt_s s WHERE s.app_id IS NOT NULL AND NOT s.before_period
			GROUP BY s.app_id, DATE(s.start_time);
		SELECT * FROM tmp_rpt_r1 ORDER BY app_id, date;
	END IF;
	IF p_result_sets & 2 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r2 (app_id INT NOT NULL, username VARCHAR(256) NOT NULL,
			sessions_started_before_period INT NOT NULL, sessions_started_within_period INT NOT NULL,
			sessions INT NOT NULL, total_session_duration INT NOT NULL, average_session_duration INT NOT NULL);
		INSERT INTO tmp_rpt_r2
			SELECT app_id, username, SUM(before_period), SUM(NOT before_period), COUNT(*), SUM(duration), SUM(duration) DIV COUNT(*)
			FROM tmp_rpt_s WHERE app_id IS NOT NULL
			GROUP BY app_id, username;
		SELECT * FROM tmp_rpt_r2 ORDER BY app_id, username;
	END IF;
END //

-- Sessions on one server, one server group or all (the id is used when its p_by_ flag is set).
-- Set 1: server_id, server_group_id, date, sessions started that day, concurrent sessions.
-- Set 2: ..., day of week (1 = Sunday), average sessions started on that weekday.
-- Set 3: ..., hour of day, average daily sessions started in that hour.
-- Set 4: sessions per server and server group.
-- Set 5 (one row): ..., distinct users, sessions started before / within the period, sessions,
-- total and average duration.
CREATE PROCEDURE sp_SFTrpt_systemusagebysession(
	IN p_start_date DATETIME,
	IN p_end_date DATETIME,
	IN p_server_id INT,
	IN p_server_group_id INT,
	IN p_by_server_id BOOLEAN,
	IN p_by_server_group_id BOOLEAN,
	IN p_result_sets SMALLINT)
BEGIN
	DECLARE v_server_id INT DEFAULT IF(p_by_server_id, p_server_id, NULL);
	DECLARE v_server_group_id INT DEFAULT IF(p_by_server_group_id, p_server_group_id, NULL);
	DECLARE v_days INT DEFAULT DATEDIFF(p_end_date, p_start_date) + 1;
	SET p_result_sets = COALESCE(p_result_sets, -1);
	CALL sp_SFTrpt_prepare(p_start_date, p_end_date, v_server_id, v_server_group_id, NULL, NULL);
	CREATE TEMPORARY TABLE tmp_rpt_r1 (server_id INT NULL, server_group_id INT NULL, date DATETIME NOT NULL, total_daily_sessions INT NOT NULL, concurrent_sessions INT NOT NULL);
	INSERT INTO tmp_rpt_r1
		SELECT v_server_id, v_server_group_id, DATE(s.start_time), COUNT(*),
			MAX((SELECT COUNT(*) FROM tmp_rpt_t t WHERE t.start_time <= s.start_time AND (t.end_time IS NULL OR t.end_time > s.start_time)))
		FROM tmp_rpt_s s WHERE NOT s.before_period
		GROUP BY DATE(s.start_time);
	IF p_result_sets & 1 THEN
		SELECT * FROM tmp_rpt_r1 ORDER BY date;
	END IF;
	IF p_result_sets & 2 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r2 (server_id INT NULL, server_group_id INT NULL, day_of_week TINYINT UNSIGNED NOT NULL, average_daily_sessions INT NOT NULL);
		INSERT INTO tmp_rpt_r2
			SELECT v_server_id, v_server_group_id, DAYOFWEEK(d.day), ROUND(AVG(COALESCE(r.total_daily_sessions, 0)))
			FROM tmp_rpt_days d LEFT OUTER JOIN tmp_rpt_r1 r ON r.date = d.day
			GROUP BY DAYOFWEEK(d.day);
		SELECT * FROM tmp_rpt_r2 ORDER BY day_of_week;
	END IF;
	IF p_result_sets & 4 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r3 (server_id INT NULL, server_group_id INT NULL, hour_of_day TINYINT UNSIGNED NOT NULL, average_daily_sessions INT NOT NULL);
		INSERT INTO tmp_rpt_r3
			SELECT v_server_id, v_server_group_id, HOUR(start_time), ROUND(COUNT(*) / v_days)
			FROM tmp_rpt_s WHERE NOT before_period
			GROUP BY HOUR(start_time);
		SELECT * FROM tmp_rpt_r3 ORDER BY hour_of_day;
	END IF;
	IF p_result_sets & 8 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r4 (server_id INT NULL, server_group_id INT NULL, sessions INT NOT NULL);
		INSERT INTO tmp_rpt_r4
			SELECT server_id, server_group_id, COUNT(*) FROM tmp_rpt_s GROUP BY server_id, server_group_id;
		SELECT * FROM tmp_rpt_r4 ORDER BY server_group_id, server_id;
	END IF;
	IF p_result_sets & 16 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r5 (server_id INT NULL, server_group_id INT NULL, distinct_users INT NOT NULL,
			sessions_started_before_period INT NOT NULL, sessions_started_within_period INT NOT NULL,
			sessions INT NOT NULL, total_session_duration INT NOT NULL, average_session_duration INT NOT NULL);
		INSERT INTO tmp_rpt_r5
			SELECT v_server_id, v_server_group_id, COUNT(DISTINCT username), COALESCE(SUM(before_period), 0), COALESCE(SUM(NOT before_period), 0),
				COUNT(*), COALESCE(SUM(duration), 0), COALESCE(SUM(duration) DIV COUNT(*), 0)
			FROM tmp_rpt_s;
		SELECT * FROM tmp_rpt_r5;
	END IF;
END //

-- As sp_SFTrpt_systemusagebysession, counting distinct users instead of sessions.
-- Set 5 (one row): ..., distinct users, peak concurrent users, users with a session started
-- before / within the period, and the sum of those two.
CREATE PROCEDURE sp_SFTrpt_systemusagebyuser(
	IN p_start_date DATETIME,
	IN p_end_date DATETIME,
	IN p_server_id INT,
	IN p_server_group_id INT,
	IN p_by_server_id BOOLEAN,
	IN p_by_server_group_id BOOLEAN,
	IN p_result_sets SMALLINT)
BEGIN
	DECLARE v_server_id INT DEFAULT IF(p_by_server_id, p_server_id, NULL);
	DECLARE v_server_group_id INT DEFAULT IF(p_by_server_group_id, p_server_group_id, NULL);
	DECLARE v_days INT DEFAULT DATEDIFF(p_end_date, p_start_date) + 1;
	DECLARE v_peak INT;
	SET p_result_sets = COALESCE(p_result_sets, -1);
	CALL sp_SFTrpt_prepare(p_start_date, p_end_date, v_server_id, v_server_group_id, NULL, NULL);
	CREATE TEMPORARY TABLE tmp_rpt_r1 (server_id INT NULL, server_group_id INT NULL, date DATETIME NOT NULL, total_daily_users INT NOT NULL, concurrent_users INT NOT NULL);
	INSERT INTO tmp_rpt_r1
		SELECT v_server_id, v_server_group_id, DATE(s.start_time), COUNT(DISTINCT s.username),
			MAX((SELECT COUNT(DISTINCT t.username) FROM tmp_rpt_t t WHERE t.start_time <= s.start_time AND (t.end_time IS NULL OR t.end_time > s.start_time)))
		FROM tmp_rpt_s s WHERE NOT s.before_period
		GROUP BY DATE(s.start_time);
	IF p_result_sets & 1 THEN
		SELECT * FROM tmp_rpt_r1 ORDER BY date;
	END IF;
	IF p_result_sets & 2 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r2 (server_id INT NULL, server_group_id INT NULL, day_of_week TINYINT UNSIGNED NOT NULL, average_daily_users INT NOT NULL);
		INSERT INTO tmp_rpt_r2
			SELECT v_server_id, v_server_group_id, DAYOFWEEK(d.day), ROUND(AVG(COALESCE(r.total_daily_users, 0)))
			FROM tmp_rpt_days d LEFT OUTER JOIN tmp_rpt_r1 r ON r.date = d.day
			GROUP BY DAYOFWEEK(d.day);
		SELECT * FROM tmp_rpt_r2 ORDER BY day_of_week;
	END IF;
	IF p_result_sets & 4 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r3 (server_id INT NULL, server_group_id INT NULL, hour_of_day TINYINT UNSIGNED NOT NULL, average_daily_users INT NOT NULL);
		INSERT INTO tmp_rpt_r3
			SELECT v_server_id, v_server_group_id, HOUR(start_time), ROUND(COUNT(DISTINCT username) / v_days)
			FROM tmp_rpt_s WHERE NOT before_period
			GROUP BY HOUR(start_time);
		SELECT * FROM tmp_rpt_r3 ORDER BY hour_of_day;
	END IF;
	IF p_result_sets & 8 THEN
		CREATE TEMPORARY TABLE tmp_rpt_r4 (server_id INT NULL, server_group_id INT NULL, users INT NOT NULL);
		INSERT INTO tmp_rpt_r4
			SELECT server_id, server_group_id, COUNT(DISTINCT username) FROM tmp_rpt_s GROUP BY server_id, server_group_id;
		SELECT * FROM tmp_rpt_r4 ORDER BY server_group_id, server_id;
	END IF;
	IF p_result_sets & 16 THEN
		SELECT COALESCE(MAX(concurrent_users), 0) INTO v_peak FROM tmp_rpt_r1;
		CREATE TEMPORARY TABLE tmp_rpt_r5 (server_id INT NULL, server_group_id INT NULL, distinct_users INT NOT NULL,
			peak_concurrent_users INT NOT NULL, users_active_before_period INT NOT NULL,
			users_activated_within_period INT NOT NULL, users INT NOT NULL);
		INSERT INTO tmp_rpt_r5
			SELECT v_server_id, v_server_group_id, COUNT(DISTINCT username), v_peak,
				COUNT(DISTINCT IF(before_period, username, NULL)), COUNT(DISTINCT IF(before_period, NULL, username)),
				COUNT(DISTINCT IF(before_period, username, NULL)) + COUNT(DISTINCT IF(before_period, NULL, username))
			FROM tmp_rpt_s;
		SELECT * FROM tmp_rpt_r5;
	END IF;
END //

-- Sessions of the users in a comma list (all users when p_by_username is false).
-- Set 1: user name, date, sessions started that day, concurrent sessions of that user.
-- Set 2: user name, package_id, package name, sessions started before / within the period,
-- sessions, total and average duration.
CREATE PROCEDURE sp_SFTrpt_usergroupusage(
	IN p_start_date DATETIME,
	IN p_end_date DATETIME,
	IN p_usernames TEXT,
	IN p_by_username BOOLEAN)
BEGIN
	CALL sp_SFTrpt_prepare(p_start_date, p_end_date, NULL, NULL, NULL, IF(p_by_username, COALESCE(p_usernames, ''), NULL));
	CREATE TEMPORARY TABLE tmp_rpt_r1 (user_name VARCHAR(256) NOT NULL, date DATETIME NOT NULL, total_daily_sessions INT NOT NULL, concurrent_sessions INT NOT NULL);
	INSERT INTO tmp_rpt_r1
		SELECT s.username, DATE(s.start_time), COUNT(*),
			MAX((SELECT COUNT(*) FROM tmp_rpt_t t WHERE t.username = s.username AND t.start_time <= s.start_time AND (t.end_time IS NULL OR t.end_time > s.start_time)))
		FROM tmp_rpt_s s WHERE NOT s.before_period
		GROUP BY s.username, DATE(s.start_time);
	SELECT * FROM tmp_rpt_r1 ORDER BY user_name, date;
	CREATE TEMPORARY TABLE tmp_rpt_r2 (user_name VARCHAR(256) NOT NULL, package_id INT NULL, package_name VARCHAR(64) NULL,
		sessions_started_before_period INT NOT NULL, sessions_started_within_period INT NOT NULL,
		sessions INT NOT NULL, total_session_duration INT NOT NULL, average_session_duration INT NOT NULL);
	INSERT INTO tmp_rpt_r2
		SELECT s.username, s.package_id, p.name, SUM(s.before_period), SUM(NOT s.before_period), COUNT(*), SUM(s.duration), SUM(s.duration) DIV COUNT(*)
		FROM tmp_rpt_s s LEFT OUTER JOIN Packages p ON p.package_id = s.package_id
		GROUP BY s.username, s.package_id, p.name;
	SELECT * FROM tmp_rpt_r2 ORDER BY user_name, package_name;
END //

DELIMITER ;
